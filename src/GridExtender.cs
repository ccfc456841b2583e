/*
 * Lays out and fills the notification grid in three columns: a fixed-width topic, a content column
 * that takes the remaining width, and a fixed-width link column. InitColumns must run first,
 * because Insert and OnResize find columns by the names it assigns.
 */
namespace WinNotifications;

using System.Windows.Forms;
using Notifications;

public static class GridExtender
{
    private static int COLUMN_TOPIC_WIDTH = 100;
    private static int COLUMN_LINK_WIDTH = 200;

    private static string COLUMN_TOPIC_NAME = "TOPIC";
    private static string COLUMN_CONTENT_NAME = "CONTENT";
    private static string COLUMN_LINK_NAME = "LINK";

    public static void InitColumns(this DataGridView grid)
    {
        var topicIndex = grid.Columns.Add(COLUMN_TOPIC_NAME, COLUMN_TOPIC_NAME);
        grid.Columns[topicIndex].Width = COLUMN_TOPIC_WIDTH;
        grid.Columns[topicIndex].ReadOnly = true;

        var contentIndex = grid.Columns.Add(COLUMN_CONTENT_NAME, COLUMN_CONTENT_NAME);
        grid.Columns[contentIndex].ReadOnly = true;

        var linkColumn = new DataGridViewLinkColumn();
        linkColumn.Name = COLUMN_LINK_NAME;
        linkColumn.Width = COLUMN_LINK_WIDTH;
        grid.Columns.Add(linkColumn);

        // Content gets the width left after the two fixed columns, minus the column count. For the
        // 599-wide grid this is 599 - 100 - 200 - 3 = 296.
        grid.Columns[contentIndex].Width = grid.Width - grid.Columns[topicIndex].Width - linkColumn.Width - grid.Columns.Count;
    }

    public static void Insert(this DataGridView grid, Notification note)
    {
        var index = grid.Rows.Add();

        grid.Rows[index].Cells[COLUMN_TOPIC_NAME].Value = note.Header();
        grid.Rows[index].Cells[COLUMN_CONTENT_NAME].Value = note.Content();
        var link = grid.Rows[index].Cells[COLUMN_LINK_NAME];

        link.Value = note.LinkLabel();
        // The cell shows the label, while Tag keeps the raw link for the form's click handler to
        // open.
        link.Tag = note.Link();
    }

    public static void OnResize(this DataGridView grid)
    {
        var width = grid.Width;
        // With no columns the name lookups below would find nothing, so a resize before
        // InitColumns is ignored.
        if (grid.ColumnCount == 0)
            return;

        grid.Columns[COLUMN_TOPIC_NAME].Width = COLUMN_TOPIC_WIDTH;
        grid.Columns[COLUMN_LINK_NAME].Width = COLUMN_LINK_WIDTH;

        // Same split as InitColumns, worked out from the grid's current width.
        grid.Columns[COLUMN_CONTENT_NAME].Width = width - grid.Columns[COLUMN_TOPIC_NAME].Width - grid.Columns[COLUMN_LINK_NAME].Width - grid.ColumnCount;
    }
}
