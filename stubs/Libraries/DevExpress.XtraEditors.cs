// Stand-in of DevExpress's editors (DevExpress.XtraEditors, commercial, not served): the members that Setup uses,
// built on plain WinForms controls and dialogs.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class XtraForm : Form
    {
        public XtraForm() => IconOptions = new FormIconOptions(this);

        public FormIconOptions IconOptions { get; }

        public class FormIconOptions : ImageOptions
        {
            readonly Form form;
            public FormIconOptions(Form form) => this.form = form;

            public bool ShowIcon
            {
                get => form.ShowIcon;
                set => form.ShowIcon = value;
            }
        }
    }

    /// <summary>A message box as an XtraForm: the text in the label "text", one button a result, named by it.</summary>
    public static class XtraMessageBox
    {
        public static DialogResult Show(string text, string caption = "", MessageBoxButtons buttons = MessageBoxButtons.OK)
        {
            using (var form = new XtraForm { Text = caption, StartPosition = FormStartPosition.CenterScreen, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, Padding = new Padding(0, 0, 12, 12), MinimizeBox = false, MaximizeBox = false, FormBorderStyle = FormBorderStyle.FixedDialog })
            {
                var label = new Label { Name = "text", Text = text, AutoSize = true, MaximumSize = new Size(600, 0), Location = new Point(12, 12) };
                var panel = new FlowLayoutPanel { AutoSize = true, Location = new Point(12, label.Bottom + 12) };
                // Only YesNo gets two buttons. Any other MessageBoxButtons value, such as OKCancel
                // or YesNoCancel, gets a single OK button in this stub, unlike DevExpress, whose
                // XtraMessageBox shows the buttons asked for.
                foreach (var result in buttons == MessageBoxButtons.YesNo ? new[] { DialogResult.Yes, DialogResult.No } : new[] { DialogResult.OK })
                    panel.Controls.Add(new Button { Name = result.ToString(), Text = result.ToString(), DialogResult = result });
                form.Controls.AddRange(new Control[] { label, panel });
                form.AcceptButton = (IButtonControl)panel.Controls[0];
                return form.ShowDialog();
            }
        }
    }

    public class XtraFolderBrowserDialog
    {
        public string SelectedPath { get; set; } = "";

        public DialogResult ShowDialog()
        {
            using (var dialog = new FolderBrowserDialog { SelectedPath = SelectedPath })
            {
                var result = dialog.ShowDialog();
                SelectedPath = dialog.SelectedPath;
                return result;
            }
        }
    }

    public class XtraOpenFileDialog
    {
        public string Filter { get; set; } = "";
        public string FileName { get; set; } = "";

        public DialogResult ShowDialog()
        {
            using (var dialog = new OpenFileDialog { Filter = Filter, FileName = FileName })
            {
                var result = dialog.ShowDialog();
                FileName = dialog.FileName;
                return result;
            }
        }
    }

    /// <summary>A text box in a panel, so that editors can add buttons beside it.</summary>
    public class TextEdit : Panel
    {
        internal readonly TextBox Box = new TextBox { Dock = DockStyle.Fill };

        public TextEdit() : this(new RepositoryItemTextEdit()) { }

        protected TextEdit(RepositoryItemTextEdit properties)
        {
            Properties = properties;
            properties.Box = Box;
            Height = 20;
            Controls.Add(Box);
        }

        public RepositoryItemTextEdit Properties { get; }

        public override string Text
        {
            get => Box.Text;
            set => Box.Text = value;
        }

        public object EditValue
        {
            get => Text;
            // The value is stored as its string, so reading EditValue back always gives a string,
            // and null comes back as "". This is unlike DevExpress, where TextEdit.EditValue
            // returns the object that was set.
            set => Text = Convert.ToString(value);
        }
    }

    public class ButtonEdit : TextEdit
    {
        public ButtonEdit() : base(new RepositoryItemButtonEdit())
        {
            Properties.Buttons.Added = button =>
            {
                var control = new Button { Text = "...", Width = 24, Dock = DockStyle.Right };
                control.Click += (s, e) => ButtonClick?.Invoke(this, new ButtonPressedEventArgs(button));
                Controls.Add(control);
            };
        }

        public new RepositoryItemButtonEdit Properties => (RepositoryItemButtonEdit)base.Properties;

        public event ButtonPressedEventHandler ButtonClick;
    }

    public class MemoEdit : TextEdit
    {
        public MemoEdit()
        {
            Box.Multiline = true;
            Box.ScrollBars = ScrollBars.Vertical;
        }
    }

    public class RadioGroup : Panel
    {
        object editValue;

        public RadioGroup()
        {
            Properties.Items.Added = item =>
            {
                var radio = new RadioButton { Text = item.Description, Tag = item, Checked = Equals(item.Value, editValue) };
                radio.CheckedChanged += (s, e) => { if (radio.Checked) EditValue = item.Value; };
                Controls.Add(radio);
                PerformLayout();
            };
        }

        public RepositoryItemRadioGroup Properties { get; } = new RepositoryItemRadioGroup();

        public object EditValue
        {
            get => editValue;
            set
            {
                if (Equals(editValue, value)) return;
                editValue = value;
                foreach (RadioButton radio in Controls)
                    radio.Checked = Equals(((RadioGroupItem)radio.Tag).Value, value);
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public event EventHandler EditValueChanged;

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            int columns = Math.Max(1, Properties.Columns), width = ClientSize.Width / columns;
            for (int i = 0; i < Controls.Count; i++)
                Controls[i].SetBounds(i % columns * width, i / columns * 24 + 4, width, 24);
        }
    }

    public class GroupControl : GroupBox, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class SplitGroupPanel : Panel, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
    }

    public enum SplitFixedPanel { None, Panel1, Panel2 }

    /// <summary>Panel1 on the left, SplitterPosition wide, a splitter, and Panel2 filling the rest.</summary>
    public class SplitContainerControl : Panel, ISupportInitialize
    {
        public SplitContainerControl()
        {
            Controls.Add(Panel2);
            Controls.Add(new Splitter { Dock = DockStyle.Left });
            Controls.Add(Panel1);
        }

        public SplitGroupPanel Panel1 { get; } = new SplitGroupPanel { Dock = DockStyle.Left };
        public SplitGroupPanel Panel2 { get; } = new SplitGroupPanel { Dock = DockStyle.Fill };
        /// <summary>
        /// FixedPanel is stored but never read in this stub, and Panel1 keeps its width on resize
        /// whatever it holds. In DevExpress, the chosen panel is the one that keeps its size.
        /// </summary>
        public SplitFixedPanel FixedPanel { get; set; }

        public int SplitterPosition
        {
            get => Panel1.Width;
            set => Panel1.Width = value;
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class SimpleButton : Button
    {
        public ImageOptions ImageOptions { get; } = new ImageOptions();
    }

    public class LabelControl : Label
    {
        public LabelControl()
        {
            AutoSize = true;
            Appearance = new AppearanceObject(this);
        }

        public AppearanceObject Appearance { get; }
    }

    /// <summary>A progress bar whose EditValue is the percent done.</summary>
    public class ProgressBarBaseControl : ProgressBar
    {
        public RepositoryItemProgressBar Properties { get; } = new RepositoryItemProgressBar();

        public object EditValue
        {
            get => Value;
            set => Value = Math.Max(Minimum, Math.Min(Maximum, Convert.ToInt32(value)));
        }
    }

    public class ProgressBarControl : ProgressBarBaseControl { }

    public class MarqueeProgressBarControl : ProgressBarBaseControl
    {
        public MarqueeProgressBarControl() => Style = ProgressBarStyle.Marquee;
    }
}

namespace DevExpress.XtraEditors.Controls
{
    /// <summary>A list that tells its owner of each item added.</summary>
    public class ItemCollection<T> : Collection<T>
    {
        internal Action<T> Added = item => { };

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            Added(item);
        }

        public void AddRange(T[] items)
        {
            foreach (var item in items) Add(item);
        }
    }

    public class EditorButton { }

    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button) => Button = button;
        public EditorButton Button { get; }
    }

    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    public class RadioGroupItem
    {
        public RadioGroupItem(object value, string description)
        {
            Value = value;
            Description = description;
        }

        public object Value { get; }
        public string Description { get; }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem : ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        internal TextBox Box;

        /// <summary>
        /// Box is set only when a TextEdit is built with this item. On a repository item created by
        /// itself, PasswordChar and ReadOnly throw a NullReferenceException in this stub, unlike
        /// DevExpress, where a standalone repository item keeps these settings.
        /// </summary>
        public char PasswordChar
        {
            get => Box.PasswordChar;
            set => Box.PasswordChar = value;
        }

        public bool ReadOnly
        {
            get => Box.ReadOnly;
            set => Box.ReadOnly = value;
        }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        public ItemCollection<EditorButton> Buttons { get; } = new ItemCollection<EditorButton>();
    }

    public class RepositoryItemRadioGroup : RepositoryItem
    {
        public int Columns { get; set; }
        public ItemCollection<RadioGroupItem> Items { get; } = new ItemCollection<RadioGroupItem>();
    }

    public class RepositoryItemProgressBar : RepositoryItem
    {
        /// <summary>
        /// ShowTitle is stored but never drawn in this stub, unlike DevExpress, where it shows the
        /// progress text on the bar.
        /// </summary>
        public bool ShowTitle { get; set; }
    }
}

namespace DevExpress.XtraEditors.DXErrorProvider
{
    public enum ConditionOperator { None, IsNotBlank }

    public class ConditionValidationRule
    {
        public ConditionOperator ConditionOperator { get; set; }
        public string ErrorText { get; set; }

        public bool Validate(Control control) => ConditionOperator != ConditionOperator.IsNotBlank || !string.IsNullOrWhiteSpace(control.Text);
    }

    /// <summary>Checks the rules of its controls, and marks each one that breaks its rule with the rule's ErrorText.</summary>
    public class DXValidationProvider : Component, ISupportInitialize
    {
        readonly Dictionary<Control, ConditionValidationRule> rules = new Dictionary<Control, ConditionValidationRule>();
        readonly ErrorProvider errors = new ErrorProvider();

        public DXValidationProvider(IContainer container) => container.Add(this);

        public void SetValidationRule(Control control, ConditionValidationRule rule) => rules[control] = rule;

        public bool Validate()
        {
            bool valid = true;
            foreach (var pair in rules)
            {
                bool passed = pair.Value.Validate(pair.Key);
                errors.SetError(pair.Key, passed ? "" : pair.Value.ErrorText);
                valid &= passed;
            }
            return valid;
        }

        public void BeginInit() { }
        public void EndInit() { }
    }
}
