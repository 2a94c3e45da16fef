// Stand-in for the C1 list control (C1.Win.C1List) in AddItem mode: only the members the form
// calls. A ListView inside shows each AddItem row split at AddItemSeparator into AddItemCols
// columns; DoubleClick on a row is raised by the control itself.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace C1.Win.C1List.ListBase
{
    public class C1ListBase : Control
    {
        private readonly ListView view = new ListView();

        private readonly List<C1DataColumn> columns = new List<C1DataColumn>();

        public C1ListBase()
        {
            view.View = View.Details;
            view.FullRowSelect = true;
            view.MultiSelect = false;
            view.HideSelection = false;
            view.HeaderStyle = ColumnHeaderStyle.None;
            view.Dock = DockStyle.Fill;
            view.DoubleClick += (s, e) => OnDoubleClick(e);
            Controls.Add(view);
            Splits = new[] { new Split(columns) };
        }

        public char AddItemSeparator { get; set; } = ';';

        public int AddItemCols
        {
            get { return columns.Count; }
            set
            {
                view.Columns.Clear();
                columns.Clear();
                for (int i = 0; i < value; i++)
                {
                    view.Columns.Add(string.Empty);
                    columns.Add(new C1DataColumn(view, i));
                }
            }
        }

        public Split[] Splits { get; private set; }

        public IList<C1DataColumn> Columns
        {
            get { return columns; }
        }

        public int SelectedIndex
        {
            get
            {
                // Items' own flags: the view's SelectedIndices stays empty until it has a handle.
                foreach (ListViewItem row in view.Items)
                {
                    if (row.Selected)
                    {
                        return row.Index;
                    }
                }
                return -1;
            }
            set
            {
                ClearSelected();
                if (value >= 0 && value < view.Items.Count)
                {
                    view.Items[value].Selected = true;
                    view.EnsureVisible(value);
                }
            }
        }

        public void AddItem(string item)
        {
            string[] cells = item.Split(AddItemSeparator);
            ListViewItem row = new ListViewItem(cells[0]);
            for (int i = 1; i < Math.Max(cells.Length, columns.Count); i++)
            {
                row.SubItems.Add(i < cells.Length ? cells[i] : string.Empty);
            }
            view.Items.Add(row);
        }

        public void ClearItems()
        {
            view.Items.Clear();
        }

        public void ClearSelected()
        {
            foreach (ListViewItem row in view.Items)
            {
                row.Selected = false;
            }
        }
    }
}

namespace C1.Win.C1List
{
    public class C1List : ListBase.C1ListBase
    {
    }

    public class Split
    {
        internal Split(IList<C1DataColumn> columns)
        {
            DisplayColumns = columns;
        }

        public IList<C1DataColumn> DisplayColumns { get; private set; }
    }

    // One class serves Columns (cell values) and Splits[0].DisplayColumns (widths).
    public class C1DataColumn
    {
        private readonly ListView view;

        private readonly int index;

        internal C1DataColumn(ListView view, int index)
        {
            this.view = view;
            this.index = index;
        }

        public object CellValue(int row)
        {
            return view.Items[row].SubItems[index].Text;
        }

        public void AutoSize()
        {
            view.AutoResizeColumn(index, view.Items.Count > 0 ? ColumnHeaderAutoResizeStyle.ColumnContent : ColumnHeaderAutoResizeStyle.HeaderSize);
        }
    }
}
