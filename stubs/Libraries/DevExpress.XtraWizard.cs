// Stand-in of DevExpress's wizard (DevExpress.XtraWizard, commercial, not served): a header with the page's texts,
// the selected page, and the Back, Next (Finish on the completion page) and Cancel buttons.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraWizard
{
    public enum Direction { Backward, Forward }

    public class WizardPageValidatingEventArgs : EventArgs
    {
        public WizardPageValidatingEventArgs(Direction direction) => Direction = direction;
        public Direction Direction { get; }
        public bool Valid { get; set; } = true;
        public string ErrorText { get; set; }
    }

    public delegate void WizardPageValidatingEventHandler(object sender, WizardPageValidatingEventArgs e);

    public class WizardPageChangedEventArgs : EventArgs
    {
        public WizardPageChangedEventArgs(BaseWizardPage prevPage, BaseWizardPage page, Direction direction)
        {
            PrevPage = prevPage;
            Page = page;
            Direction = direction;
        }

        public BaseWizardPage PrevPage { get; }
        public BaseWizardPage Page { get; }
        public Direction Direction { get; }
    }

    public delegate void WizardPageChangedEventHandler(object sender, WizardPageChangedEventArgs e);

    public abstract class BaseWizardPage : Panel
    {
        public event WizardPageValidatingEventHandler PageValidating;

        internal abstract string HeaderText { get; }

        internal bool RaiseValidating(WizardPageValidatingEventArgs e)
        {
            PageValidating?.Invoke(this, e);
            return e.Valid;
        }
    }

    public class WizardPage : BaseWizardPage
    {
        public string DescriptionText { get; set; }
        internal override string HeaderText => DescriptionText;
    }

    public class WelcomeWizardPage : BaseWizardPage
    {
        public string IntroductionText { get; set; }
        public string ProceedText { get; set; }
        internal override string HeaderText => IntroductionText + Environment.NewLine + ProceedText;
    }

    public class CompletionWizardPage : BaseWizardPage
    {
        public string FinishText { get; set; }
        public string ProceedText { get; set; }
        internal override string HeaderText => FinishText + Environment.NewLine + ProceedText;
    }

    public class WizardControl : Control, ISupportInitialize
    {
        readonly Label title = new Label { Name = "lblTitle", Dock = DockStyle.Top, Height = 28, Font = new Font(SystemFonts.DefaultFont.FontFamily, 12, FontStyle.Bold) };
        readonly Label description = new Label { Name = "lblDescription", Dock = DockStyle.Top, Height = 40 };
        readonly Button back = new Button { Name = "btnPrevious", Width = 90 };
        readonly Button next = new Button { Name = "btnNext", Width = 90 };
        readonly Button cancel = new Button { Name = "btnCancel", Width = 90 };

        public WizardControl()
        {
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 40, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(6) };
            buttons.Controls.AddRange(new Control[] { cancel, next, back });
            Controls.AddRange(new Control[] { buttons, description, title });
            Pages.Added = page =>
            {
                page.Dock = DockStyle.Fill;
                if (page.Parent != this) Controls.Add(page);
                page.BringToFront();
                if (SelectedPage == null) SelectedPage = page;
                ShowSelectedPage();
            };
            back.Click += (s, e) => Navigate(Direction.Backward);
            next.Click += (s, e) =>
            {
                if (SelectedPage is CompletionWizardPage) FinishClick?.Invoke(this, new CancelEventArgs());
                else Navigate(Direction.Forward);
            };
            cancel.Click += (s, e) => CancelClick?.Invoke(this, new CancelEventArgs());
        }

        public ItemCollection<BaseWizardPage> Pages { get; } = new ItemCollection<BaseWizardPage>();
        /// <summary>
        /// SelectedPage changes only through the Back and Next buttons here, unlike DevExpress,
        /// whose WizardControl.SelectedPage can be set in code to move to a page.
        /// </summary>
        public BaseWizardPage SelectedPage { get; private set; }
        public string CancelText { get; set; } = "Cancel";
        public string FinishText { get; set; } = "&Finish";
        public string HelpText { get; set; } = "&Help";
        public string NextText { get; set; } = "&Next >";
        public string PreviousText { get; set; } = "< &Back";

        public event WizardPageChangedEventHandler SelectedPageChanged;
        public event CancelEventHandler CancelClick;
        public event CancelEventHandler FinishClick;

        /// <summary>Moves one page after the current page's PageValidating lets it; its ErrorText is shown otherwise.</summary>
        void Navigate(Direction direction)
        {
            int index = Pages.IndexOf(SelectedPage) + (direction == Direction.Forward ? 1 : -1);
            if (index < 0 || index >= Pages.Count) return;
            var validating = new WizardPageValidatingEventArgs(direction);
            if (!SelectedPage.RaiseValidating(validating))
            {
                if (!string.IsNullOrEmpty(validating.ErrorText)) XtraMessageBox.Show(validating.ErrorText, Text);
                return;
            }
            var previous = SelectedPage;
            SelectedPage = Pages[index];
            ShowSelectedPage();
            SelectedPageChanged?.Invoke(this, new WizardPageChangedEventArgs(previous, SelectedPage, direction));
        }

        void ShowSelectedPage()
        {
            foreach (var page in Pages) page.Visible = page == SelectedPage;
            title.Text = SelectedPage.Text;
            description.Text = SelectedPage.HeaderText;
            back.Text = PreviousText;
            back.Enabled = Pages.IndexOf(SelectedPage) > 0;
            next.Text = SelectedPage is CompletionWizardPage ? FinishText : NextText;
            cancel.Text = CancelText;
        }

        public void BeginInit() { }
        public void EndInit() => ShowSelectedPage();
    }
}
