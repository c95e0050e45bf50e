// Stand-in for DevExpress (DevExpress.XtraPivotGrid.Customization), which no registry here serves: the members the Dashboard add-in calls.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraPivotGrid.Localization;

namespace DevExpress.XtraPivotGrid.Customization
{
    /// <summary>
    /// The field list: the hidden fields of a pivot grid. The user drags them to a header area (or picks an area and
    /// presses Add To), and hides a field by dragging its header here.
    /// </summary>
    public class CustomizationForm : Form
    {
        private readonly PivotGridControl _pivot;
        private readonly ListBox _list = new ListBox();
        private readonly ComboBox _areas = new ComboBox();
        private readonly Button _addTo = new Button();
        private Point _pressPoint;
        private bool _pressed;

        private class AreaItem
        {
            public PivotArea Area;
            public string Text;
            public override string ToString() { return Text; }
        }

        public CustomizationForm(PivotGridControl pivot)
        {
            _pivot = pivot;
            Text = PivotGridLocalizer.GetString(PivotGridStringId.CustomizationFormCaption);
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            ShowInTaskbar = false;
            Size = new Size(230, 300);
            AllowDrop = true;

            Label hint = new Label();
            hint.Text = PivotGridLocalizer.GetString(PivotGridStringId.CustomizationFormText);
            hint.Dock = DockStyle.Top;
            hint.Height = 22;
            hint.TextAlign = ContentAlignment.MiddleLeft;

            _list.Dock = DockStyle.Fill;
            _list.IntegralHeight = false;
            _list.AllowDrop = true;
            _list.MouseDown += delegate (object s, MouseEventArgs e) { _pressed = e.Button == MouseButtons.Left; _pressPoint = e.Location; };
            _list.MouseUp += delegate { _pressed = false; };
            _list.MouseMove += List_MouseMove;
            _list.SelectedIndexChanged += delegate { FillAreas(); };
            _list.DoubleClick += delegate { AddSelected(); };
            _list.DragOver += Form_DragOver;
            _list.DragDrop += Form_DragDrop;
            DragOver += Form_DragOver;
            DragDrop += Form_DragDrop;

            Panel bottom = new Panel();
            bottom.Dock = DockStyle.Bottom;
            bottom.Height = 32;
            _addTo.Text = PivotGridLocalizer.GetString(PivotGridStringId.CustomizationFormAddTo);
            _addTo.SetBounds(4, 4, 70, 24);
            _addTo.Click += delegate { AddSelected(); };
            _areas.DropDownStyle = ComboBoxStyle.DropDownList;
            _areas.SetBounds(80, 5, 140, 22);
            _areas.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
            bottom.Controls.Add(_addTo);
            bottom.Controls.Add(_areas);

            Controls.Add(_list);
            Controls.Add(hint);
            Controls.Add(bottom);
            RefreshFields();
        }

        /// <summary>The pivot grid whose fields this form lists.</summary>
        public PivotGridControl PivotGrid { get { return _pivot; } }

        /// <summary>Lists the pivot's hidden fields again.</summary>
        public void RefreshFields()
        {
            object selected = _list.SelectedItem;
            _list.BeginUpdate();
            _list.Items.Clear();
            foreach (PivotGridField field in _pivot.Fields)
            {
                if (!field.Visible) _list.Items.Add(field);
            }
            _list.EndUpdate();
            if (selected != null && _list.Items.Contains(selected)) _list.SelectedItem = selected;
            else if (_list.Items.Count > 0) _list.SelectedIndex = 0;
            FillAreas();
        }

        /// <summary>Shows a hidden field in an area (at its end), as Add To does.</summary>
        public void AddField(PivotGridField field, PivotArea area)
        {
            _pivot.MoveFieldByUser(field, area, int.MaxValue);
        }

        private void FillAreas()
        {
            PivotGridField field = _list.SelectedItem as PivotGridField;
            object current = _areas.SelectedItem;
            _areas.Items.Clear();
            if (field != null)
            {
                AddArea(field, PivotArea.RowArea, PivotGridStringId.RowArea);
                AddArea(field, PivotArea.ColumnArea, PivotGridStringId.ColumnArea);
                AddArea(field, PivotArea.FilterArea, PivotGridStringId.FilterArea);
                AddArea(field, PivotArea.DataArea, PivotGridStringId.DataArea);
            }
            foreach (AreaItem item in _areas.Items)
            {
                if (current != null && item.Area == ((AreaItem)current).Area) _areas.SelectedItem = item;
            }
            if (_areas.SelectedIndex < 0 && _areas.Items.Count > 0)
            {
                foreach (AreaItem item in _areas.Items)
                {
                    if (field != null && item.Area == field.Area) _areas.SelectedItem = item;
                }
                if (_areas.SelectedIndex < 0) _areas.SelectedIndex = 0;
            }
            _addTo.Enabled = field != null && _areas.Items.Count > 0;
        }

        private void AddArea(PivotGridField field, PivotArea area, PivotGridStringId id)
        {
            if (field.IsAreaAllowed(area)) _areas.Items.Add(new AreaItem { Area = area, Text = PivotGridLocalizer.GetString(id) });
        }

        private void AddSelected()
        {
            PivotGridField field = _list.SelectedItem as PivotGridField;
            AreaItem area = _areas.SelectedItem as AreaItem;
            if (field != null && area != null) AddField(field, area.Area);
        }

        private void List_MouseMove(object sender, MouseEventArgs e)
        {
            if (!_pressed || e.Button != MouseButtons.Left) return;
            Size drag = SystemInformation.DragSize;
            if (Math.Abs(e.X - _pressPoint.X) <= drag.Width && Math.Abs(e.Y - _pressPoint.Y) <= drag.Height) return;
            _pressed = false;
            int index = _list.IndexFromPoint(_pressPoint);
            if (index >= 0) _list.DoDragDrop(_list.Items[index], DragDropEffects.Move);
        }

        private void Form_DragOver(object sender, DragEventArgs e)
        {
            PivotGridField field = e.Data.GetData(typeof(PivotGridField)) as PivotGridField;
            e.Effect = field != null && field.Visible && _pivot.Fields.IndexOf(field) >= 0 ? DragDropEffects.Move : DragDropEffects.None;
        }

        private void Form_DragDrop(object sender, DragEventArgs e)
        {
            PivotGridField field = e.Data.GetData(typeof(PivotGridField)) as PivotGridField;
            if (field != null && _pivot.Fields.IndexOf(field) >= 0) _pivot.HideFieldByUser(field);
        }
    }

    /// <summary>The filter drop-down of a field header: the user unchecks the values to leave out.</summary>
    internal class PivotFilterForm : Form
    {
        private readonly PivotGridControl _pivot;
        private readonly PivotGridField _field;
        private readonly CheckedListBox _values = new CheckedListBox();
        private readonly object[] _uniqueValues;
        private bool _updating;

        public PivotFilterForm(PivotGridControl pivot, PivotGridField field)
        {
            _pivot = pivot;
            _field = field;
            Text = field.HeaderDisplayText;
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            StartPosition = FormStartPosition.Manual;
            ShowInTaskbar = false;
            Size = new Size(220, 280);

            _uniqueValues = field.GetUniqueValues();
            _values.Dock = DockStyle.Fill;
            _values.CheckOnClick = true;
            _values.IntegralHeight = false;
            bool all = true;
            _values.Items.Add(PivotGridLocalizer.GetString(PivotGridStringId.FilterShowAll));
            foreach (object value in _uniqueValues)
            {
                string text = value == null ? PivotGridLocalizer.GetString(PivotGridStringId.FilterShowBlanks) : pivot.Data.GetValueText(field, value);
                bool included = !field.FilterValues.Contains(value);
                all &= included;
                _values.Items.Add(text, included);
            }
            _values.SetItemChecked(0, all);
            _values.ItemCheck += Values_ItemCheck;

            Panel bottom = new Panel();
            bottom.Dock = DockStyle.Bottom;
            bottom.Height = 32;
            Button ok = new Button();
            ok.Text = "OK";
            ok.SetBounds(44, 4, 75, 24);
            ok.Click += delegate { Apply(); Close(); };
            Button cancel = new Button();
            cancel.Text = "Cancel";
            cancel.SetBounds(124, 4, 75, 24);
            cancel.Click += delegate { Close(); };
            bottom.Controls.Add(ok);
            bottom.Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
            Controls.Add(_values);
            Controls.Add(bottom);
        }

        private void Values_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (_updating) return;
            _updating = true;
            try
            {
                bool check = e.NewValue == CheckState.Checked;
                if (e.Index == 0)
                {
                    for (int i = 1; i < _values.Items.Count; i++) _values.SetItemChecked(i, check);
                }
                else
                {
                    bool all = check;
                    for (int i = 1; i < _values.Items.Count && all; i++) all = i == e.Index || _values.GetItemChecked(i);
                    _values.SetItemChecked(0, all);
                }
            }
            finally
            {
                _updating = false;
            }
        }

        private void Apply()
        {
            List<object> excluded = new List<object>();
            for (int i = 0; i < _uniqueValues.Length; i++)
            {
                if (!_values.GetItemChecked(i + 1)) excluded.Add(_uniqueValues[i]);
            }
            _pivot.SetFilterByUser(_field, excluded.ToArray());
        }
    }
}
