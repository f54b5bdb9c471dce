/*
 * Stand-in for DevExpress WinForms editors (not served here), over System.Windows.Forms: each
 * editor hosts a Windows Forms control, keeps its value in EditValue, raises EditValueChanged and
 * writes its data bindings back when the value changes. Properties are applied at EndInit.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines { Combo, SpinUp, SpinDown }

    public enum EditValueChangedFiringMode { Default, Buffered }

    public enum StyleIndeterminate { Unchecked, Checked, Grayed, Inactive }

    public enum ProgressViewStyle { Broken, Solid }

    public class EditorButton
    {
        public EditorButton(ButtonPredefines kind)
        {
            this.Kind = kind;
        }

        public ButtonPredefines Kind { get; }
    }
}

namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType { None, Numeric, RegEx }

    public class MaskProperties
    {
        public string EditMask { get; set; }
        public MaskType MaskType { get; set; }
    }
}

namespace DevExpress.XtraEditors
{
    public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }

    public class XtraForm : Form
    {
    }

    public class LabelControl : Label
    {
        public LabelControl()
        {
            this.AutoSize = true;
        }

        public LabelAutoSizeMode AutoSizeMode { get; set; }
    }

    public class SimpleButton : Button
    {
    }

    public class GroupControl : GroupBox, ISupportInitialize
    {
        public AppearanceObject AppearanceCaption { get; } = new AppearanceObject();

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    /// <summary>Settings of an editor; what the editor uses of them is applied at EndInit.</summary>
    public class RepositoryItem : ISupportInitialize
    {
        internal Action Apply = () => { };
        private Color _startColor;

        public List<EditorButton> Buttons { get; } = new List<EditorButton>();
        public string Caption { get; set; }
        public EditValueChangedFiringMode EditValueChangedFiringMode { get; set; }
        public Color EndColor { get; set; }
        public bool IsFloatValue { get; set; }
        public MaskProperties Mask { get; } = new MaskProperties();
        public int Maximum { get; set; } = 100;
        public int MaxLength { get; set; }
        public decimal MaxValue { get; set; }
        public int Minimum { get; set; }
        public decimal MinValue { get; set; }
        public StyleIndeterminate NullStyle { get; set; }
        public ProgressViewStyle ProgressViewStyle { get; set; }
        public bool ReadOnly { get; set; }
        public bool ShowTitle { get; set; }

        /// <summary>Color of the progress bar; the bar is drawn again when it changes.</summary>
        public Color StartColor
        {
            get { return _startColor; }
            set { _startColor = value; this.Apply(); }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            this.Apply();
        }
    }

    public class BaseEdit : Control
    {
        private object _editValue;
        private bool _showing;

        public BaseEdit()
        {
            // The editor writes its bindings itself (DoValidate).
            this.DataBindings.CollectionChanged += (s, e) => ((Binding)e.Element).DataSourceUpdateMode = DataSourceUpdateMode.Never;
        }

        public event EventHandler EditValueChanged;

        public RepositoryItem Properties { get; } = new RepositoryItem();

        public string ToolTip { get; set; }

        public object EditValue
        {
            get { return _editValue; }
            set
            {
                if (Equals(_editValue, value))
                    return;
                _editValue = value;
                _showing = true;
                this.ShowValue();
                _showing = false;
                this.DoValidate();
                // This stub ignores EditValueChangedFiringMode, so the event fires on every
                // change; in Buffered mode DevExpress raises it only after a pause in editing.
                this.EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>Writes the bound values to their data sources; a null value (never edited) is not written.</summary>
        public bool DoValidate()
        {
            foreach (Binding binding in this.DataBindings)
            {
                object value = TypeDescriptor.GetProperties(this)[binding.PropertyName].GetValue(this);
                PropertyDescriptor target = TypeDescriptor.GetProperties(binding.DataSource)[binding.BindingMemberInfo.BindingField];
                if (value != null)
                    target.SetValue(binding.DataSource, Convert.ChangeType(value, target.PropertyType));
            }
            return true;
        }

        /// <summary>Takes a value the user entered in the hosted control.</summary>
        protected void Edited(object value)
        {
            if (!_showing)
                this.EditValue = value;
        }

        protected virtual void ShowValue()
        {
        }
    }

    public class TextBoxMaskBox : TextBox
    {
    }

    public class TextEdit : BaseEdit
    {
        private readonly TextBoxMaskBox _box = new TextBoxMaskBox { Dock = DockStyle.Fill };

        public TextEdit()
        {
            this.Controls.Add(_box);
            _box.TextChanged += (s, e) => this.Edited(_box.Text);
            this.Properties.Apply = () =>
            {
                // This stub does not apply the Mask settings, so the box accepts any text, whereas
                // DevExpress limits input to the numeric or regular-expression mask.
                _box.MaxLength = this.Properties.MaxLength > 0 ? this.Properties.MaxLength : 32767;
                _box.ReadOnly = this.Properties.ReadOnly;
            };
        }

        protected override void ShowValue()
        {
            _box.Text = Convert.ToString(this.EditValue);
        }
    }

    public class SpinEdit : BaseEdit
    {
        private readonly NumericUpDown _spin = new NumericUpDown { Dock = DockStyle.Fill, Minimum = decimal.MinValue, Maximum = decimal.MaxValue };

        public SpinEdit()
        {
            this.Controls.Add(_spin);
            _spin.ValueChanged += (s, e) => this.Edited(_spin.Value);
            // This stub ignores IsFloatValue, so fractional values are kept; a DevExpress SpinEdit
            // with IsFloatValue false works with whole numbers.
            this.Properties.Apply = () =>
            {
                if (this.Properties.MaxValue > this.Properties.MinValue)
                {
                    _spin.Minimum = this.Properties.MinValue;
                    _spin.Maximum = this.Properties.MaxValue;
                }
            };
        }

        protected override void ShowValue()
        {
            _spin.Value = Math.Min(_spin.Maximum, Math.Max(_spin.Minimum, Convert.ToDecimal(this.EditValue)));
        }
    }

    public class CheckEdit : BaseEdit
    {
        private readonly CheckBox _check = new CheckBox { Dock = DockStyle.Fill };

        public CheckEdit()
        {
            this.Controls.Add(_check);
            _check.CheckedChanged += (s, e) => this.Edited(_check.Checked);
            this.Properties.Apply = () => _check.Text = this.Properties.Caption;
        }

        public bool Checked
        {
            get { return this.EditValue is bool && (bool)this.EditValue; }
            set { this.EditValue = value; }
        }

        protected override void ShowValue()
        {
            _check.Checked = this.Checked;
        }
    }

    public class ProgressBarControl : BaseEdit
    {
        public ProgressBarControl()
        {
            this.DoubleBuffered = true;
            this.EditValueChanged += (s, e) => this.Invalidate();
            this.Properties.Apply = this.Invalidate;
        }

        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();

        protected override void OnPaint(PaintEventArgs e)
        {
            var p = this.Properties;
            int value = Convert.ToInt32(this.EditValue ?? p.Minimum);
            var bar = new Rectangle(0, 0, (this.Width - 1) * (value - p.Minimum) / Math.Max(1, p.Maximum - p.Minimum), this.Height - 1);
            using (var brush = new SolidBrush(p.StartColor.IsEmpty ? SystemColors.Highlight : p.StartColor))
            {
                e.Graphics.FillRectangle(brush, bar);
            }
            e.Graphics.DrawRectangle(SystemPens.ControlDark, 0, 0, this.Width - 1, this.Height - 1);
            if (p.ShowTitle)
                TextRenderer.DrawText(e.Graphics, value + "%", this.Font, this.ClientRectangle, this.ForeColor);
        }
    }

    public delegate void ListBoxDrawItemEventHandler(object sender, ListBoxDrawItemEventArgs e);

    public class ListBoxDrawItemEventArgs : EventArgs
    {
        public ListBoxDrawItemEventArgs(Graphics graphics, Rectangle bounds, int index, AppearanceObject appearance)
        {
            this.Appearance = appearance;
            this.Bounds = bounds;
            this.Cache = new GraphicsCache(graphics);
            this.Index = index;
        }

        public AppearanceObject Appearance { get; }
        public Rectangle Bounds { get; }
        public GraphicsCache Cache { get; }
        public Graphics Graphics => this.Cache.Graphics;
        public bool Handled { get; set; }
        public int Index { get; }
    }

    public class ListBoxControl : ListBox, ISupportInitialize
    {
        public ListBoxControl()
        {
            this.DrawMode = DrawMode.OwnerDrawVariable;
        }

        public new event ListBoxDrawItemEventHandler DrawItem;

        public AppearanceObject Appearance => new AppearanceObject { BackColor = this.BackColor, Font = this.Font, ForeColor = this.ForeColor };

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        public string GetItemText(int index)
        {
            return this.GetItemText(this.Items[index]);
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            if (e.Index < 0 || e.Index >= this.Items.Count)
                return;
            var args = new ListBoxDrawItemEventArgs(e.Graphics, e.Bounds, e.Index, this.Appearance);
            this.DrawItem?.Invoke(this, args);
            if (!args.Handled)
            {
                e.DrawBackground();
                TextRenderer.DrawText(e.Graphics, this.GetItemText(e.Index), this.Font, e.Bounds, this.ForeColor, TextFormatFlags.Left);
            }
        }
    }
}

namespace DevExpress.XtraEditors.DXErrorProvider
{
    /// <summary>Marks controls with an error; an edit of a marked editor clears its mark.</summary>
    public class DXErrorProvider : Component, ISupportInitialize
    {
        private readonly ErrorProvider _errorProvider = new ErrorProvider();
        private readonly Dictionary<Control, string> _errors = new Dictionary<Control, string>();

        public DXErrorProvider()
        {
        }

        public DXErrorProvider(IContainer container)
        {
            container.Add(this);
        }

        public ContainerControl ContainerControl
        {
            get { return _errorProvider.ContainerControl; }
            set { _errorProvider.ContainerControl = value; }
        }

        /// <summary>
        /// Here DataSource is only stored, and only errors set through SetError are shown;
        /// DevExpress also reads errors from a data source that implements its error-info
        /// interfaces.
        /// </summary>
        public object DataSource { get; set; }

        public bool HasErrors => _errors.Values.Any(e => !string.IsNullOrEmpty(e));

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        public void SetError(Control control, string errorText)
        {
            if (!_errors.ContainsKey(control) && control is BaseEdit edit)
                edit.EditValueChanged += (s, e) => this.SetError(control, string.Empty);
            _errors[control] = errorText;
            _errorProvider.SetError(control, errorText);
        }
    }
}
