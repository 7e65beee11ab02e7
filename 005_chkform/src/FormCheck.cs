/*
 * Adds four designer properties (Validation, Value, CompareControl and CustomError) to any Windows
 * Forms control and checks them when Validate is called. Each SetX call stores its setting in a
 * per-control Properties record, kept in a hashtable keyed by the control and created on first
 * use. Validate first runs the check picked by each record's Validation kind, which sets HasError
 * and a DefaultError text. It then passes every record to SetError, which shows or clears the
 * error through background color, tooltip, ErrorProvider icon and message boxes. When errors
 * remain and animation is on, a timer flashes the failing controls' backgrounds for five ticks.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Text.RegularExpressions;
namespace chkform
{
    /// <summary>
    /// Each attribute names a property the designer shows on extended controls; the designer finds
    /// its GetX/SetX method pair below by name.
    /// </summary>
    [ProvideProperty("CompareControl", typeof(Control))]
    [ProvideProperty("Value", typeof(Control))]
    [ProvideProperty("Validation", typeof(Control))]
    [ProvideProperty("CustomError", typeof(Control))]

    public class FormCheck : Component, IExtenderProvider,
    ISupportInitialize
    {
        /// <summary>
        /// Holds the settings and latest check result for one extended control. A record made by a
        /// setter other than SetValidation keeps Validation at None until SetValidation runs.
        /// </summary>
        public class Properties
        {
            /// <summary>
            /// Picks which Check method Validate runs. None has no case in Validate's switch, so
            /// such controls are never checked and their HasError keeps its previous value.
            /// </summary>
            public enum Validator
            {
                None = 0,
                String = 1,
                Alphanumeric = 2,
                RegularExpression = 3,
                Number = 4,
                Range = 5,
                Compare=6,
                Date=7,
                Index=8
            }

            /// <summary>
            /// What this holds depends on Validation: a minimum length for String, Alphanumeric and
            /// Compare, a minimum for Number, a "low,high" pair for Range, "dmy", "mdy" or "ymd"
            /// for Date, a minimum selected index for Index, or a pattern for RegularExpression.
            /// </summary>
            public string Value;
            /// <summary>
            /// When not null or empty, SetError shows this text instead of DefaultError.
            /// </summary>
            public string CustomError;
            /// <summary>
            /// Written by a check when it sets HasError; it is not cleared when a later check
            /// passes, but SetError only reads it while HasError is true.
            /// </summary>
            public string DefaultError;
            public Control CompareControl;
            /// <summary>
            /// Result of the last check, read by SetError, Validate and the blink timer; it
            /// persists between Validate calls.
            /// </summary>
            public bool HasError;
            /// <summary>
            /// Captured from the control's BackColor by SetValidation and put back when the error
            /// clears and on alternate blink ticks; records made by other setters hold the default
            /// Color until SetValidation runs.
            /// </summary>
            public Color OrigColor;
            public Validator Validation;
            /// <summary>
            /// Value and CustomError start as empty strings rather than null, so a record made by
            /// SetValidation alone still gives CheckRange a string to search.
            /// </summary>
            public Properties()
            {
                Value = "";
                CustomError = "";
            }
        }
        /// <summary>
        /// Shows the icon and message beside failing controls; it is built in InitializeComponent
        /// inside the components container, so disposing that container releases it.
        /// </summary>
        public ErrorProvider errProvider;
        private ToolTip errToolTip;
        /// <summary>
        /// Drives the background flash; its Tick event is wired to tmrBlink_Tick in
        /// InitializeComponent.
        /// </summary>
        private Timer tmrBlink;
        /// <summary>
        /// When true, Validate stops at the first failing control and focuses it, and SetError
        /// shows a message box for that one error instead of Validate's summary box.
        /// </summary>
        private bool promptEveryError;
        private string msgErrorText;
        private string msgTitle;
        private bool showMsgBox;
        private bool showErrorProvider;
        private bool baloon;
        private ToolTipIcon ttIcon;
        private ErrorIconAlignment errAlign;
        /// <summary>
        /// Tick counter for the current flash; Validate resets it to 0 and the timer stops once it
        /// passes 4.
        /// </summary>
        private int inc;
        /// <summary>
        /// Flash phase: false paints ErrorBgColor and true puts OrigColor back; each tick flips it.
        /// </summary>
        private bool alt;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Maps each extended Control to its Properties record and is shared by the Get/Set
        /// methods, Validate and the timer. Only the Set methods add keys, and nothing removes
        /// them.
        /// </summary>
        private Hashtable hshCtl = new Hashtable();
        private Color backColor = Color.FromArgb(255,255,192);
        private bool animateBg = true;
        /// <summary>
        /// Timer interval in milliseconds, copied into tmrBlink.Interval each time Validate starts
        /// a flash.
        /// </summary>
        private int bgBlinkRate = 250;
        private bool showToolTip = true;
        private bool showErrorBgColor = true;
        private Color toolTipColor = Color.FromArgb(255,255,192);
        /// <summary>
        /// These three values mirror settings on errToolTip and errProvider; the matching property
        /// setters write both.
        /// </summary>
        private int autoPopDelay = 5000;
        private int initialDelay = 250;
        private int blinkRate = 250;
        #region FormCheck
        /// <summary>
        /// Adding itself to the form's container means disposing that container also disposes this
        /// component.
        /// </summary>
        public FormCheck(System.ComponentModel.IContainer container)
        {
            container.Add(this);
            InitializeComponent();
        }
        #endregion

        #region Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.errProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.errToolTip = new ToolTip(this.components);
            this.tmrBlink = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.errProvider)).BeginInit();
            this.errToolTip.BackColor = Color.FromArgb(255,255,192);
            this.errToolTip.IsBalloon = true;
            this.errToolTip.ShowAlways = true;
            this.tmrBlink.Tick += new System.EventHandler(this.tmrBlink_Tick);
            ((System.ComponentModel.ISupportInitialize)(this.errProvider)).EndInit();
        }
        //Component overrides dispose to clean up the component list.
        protected override void Dispose(bool disposing)
        {
            // components holds the ErrorProvider, ToolTip and Timer made in InitializeComponent,
            // so one call frees all three; this happens only on an explicit Dispose, not from a
            // finalizer.
            if ((disposing) && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #region IExtenderProvider Members
        /// <summary>
        /// Any Control gets the extender properties; components that are not controls do not.
        /// </summary>
        public bool CanExtend(Object extendee)
        {
            if (extendee is System.Windows.Forms.Control)
            {
                return true;
            }
            else
                return false;
        }
        #endregion

        #region Properties
        [Description("Prompt after every error"), Category("General")]
        public bool PromptAfterEveryError
        {
            get
            {
                return promptEveryError;
            }
            set
            {
                promptEveryError = value;
            }
        }
        [Description("MessageBox text"), Category("MessageBox")]
        public string MessageBoxErrorText
        {
            get
            {
                return msgErrorText;
            }
            set
            {
                msgErrorText = value;
            }
        }
        [Description("MessageBox Title"), Category("MessageBox")]
        public string MessageBoxTitle
        {
            get
            {
                return msgTitle;
            }
            set
            {
                msgTitle = value;
            }
        }
        /// <summary>
        /// SetError paints this directly only when animation is off; with animation on, it is the
        /// color shown on every other flash tick.
        /// </summary>
        [Description("Background color for controls with error"), Category("Error Background")]
        public Color ErrorBgColor
        {
            get
            {
                return backColor;
            }
            set
            {
                backColor = value;
            }
        }
        [Description("Show Animation"), Category("Error Background")]
        public bool AnimateBackground
        {
            get
            {
                return animateBg;
            }
            set
            {
                animateBg = value;
            }
        }
        [Description("Blink rate for background color"), Category("Error Background")]
        public int BackgroundColorBlinkRate
        {
            get
            {
                return bgBlinkRate;
            }
            set
            {
                bgBlinkRate = value;
            }
        }
        [Description("Show MessageBox"), Category("Visibility")]
        public bool ShowMessageBox
        {
            get
            {
                return showMsgBox;
            }
            set
            {
                showMsgBox = value;
            }
        }
        [Description("Show Tooltip"), Category("Visibility")]
        public bool ShowToolTip
        {
            get
            {
                return showToolTip;
            }
            set
            {
                showToolTip = value;
            }
        }
        [Description("Show Error Provider"), Category("Visibility")]
        public bool ShowErrorProvider
        {
            get
            {
                return showErrorProvider;
            }
            set
            {
                showErrorProvider = value;
            }
        }
        [Description("Highlight controls with error with background color"), Category("Visibility")]
        public bool ShowErrorBgColor
        {
            get
            {
                return showErrorBgColor;
            }
            set
            {
                showErrorBgColor = value;
            }
        }
        [Description("Background color for Tooltip"), Category("Tool Tip")]
        public Color ToolTipColor
        {
            get
            {
                return toolTipColor;
            }
            set
            {
                // Setters in this group push the value to errToolTip at once and also store it for
                // the getter.
                errToolTip.BackColor = value;
                toolTipColor = value;
            }
        }
        [Description("Whether Tooltip is in baloon form"), Category("Tool Tip")]
        public bool IsBaloon
        {
            get
            {
                return baloon;
            }
            set
            {
                errToolTip.IsBalloon = value;
                baloon = value;
            }
        }
        [Description("Amount of time for which tooltip is visible"), Category("Tool Tip")]
        public int ToolTipAutoPopDelay
        {
            get
            {
                return autoPopDelay;
            }
            set
            {
                errToolTip.AutoPopDelay = value;
                autoPopDelay = value;
            }
        }
        [Description("Period of time after which tooltip becomes visible"), Category("Tool Tip")]
        public int ToolTipInitialDelay
        {
            get
            {
                return initialDelay;
            }
            set
            {
                errToolTip.InitialDelay = value;
                initialDelay = value;
            }
        }
        [Description("Tooltip icon"), Category("Tool Tip")]
        public ToolTipIcon ToolTipIcon
        {
            get
            {
                return ttIcon;
            }
            set
            {
                errToolTip.ToolTipIcon = value;
                ttIcon = value;
            }
        }
        [Description("Blink rate for error provider"), Category("Error Provider")]
        public int ErrorProviderBlinkRate
        {
            get
            {
                return blinkRate;
            }
            set
            {
                // Applied to errProvider at once, unlike the icon alignment below.
                errProvider.BlinkRate = value;
                blinkRate = value;
            }
        }
        /// <summary>
        /// This value is only stored here; SetError passes it to SetIconAlignment for each failing
        /// control.
        /// </summary>
        [Description("Icon Aligment"), Category("Error Provider")]
        public ErrorIconAlignment ErrorProviderIconAlignment
        {
            get
            {
                return errAlign;
            }
            set
            {
                errAlign = value;
            }
        }
        [Description("Type of Validation "), Category("Validation")]
        public Properties.Validator GetValidation(Control p)
        {
            if (hshCtl.ContainsKey(p))
            {
                return ((Properties)hshCtl[p]).Validation;
            }
            else
            {
                return Properties.Validator.None;
            }
        }
        public void SetValidation(Control p, Properties.Validator Validation)
        {
            // The Hashtable indexer returns null for a missing key, so this test creates the
            // record on first use instead of throwing.
            if ((Properties)hshCtl[p] != null)
            {

                ((Properties)hshCtl[p]).Validation = Validation;
                ((Properties)hshCtl[p]).OrigColor = p.BackColor;
            }
            else
            {
                // OrigColor is read from the control's BackColor at the moment this setter runs,
                // so the color restored later is the one the control had then.
                Properties c = new Properties();
                c.Validation = Validation;
                c.OrigColor = p.BackColor;
                hshCtl[p] = c;
            }
        }
        [Description("Value for validation type"), Category("Validation")]
        public string GetValue(Control p)
        {
            // Returns null for a control with no record, and the empty string for a record whose
            // Value was never set.
            if (hshCtl.ContainsKey(p))
                return ((Properties)hshCtl[p]).Value;
            else
                return null;
        }
        public void SetValue(Control p, string value)
        {
            // Same create-on-first-use pattern as SetValidation; a record made here keeps
            // Validation at None and OrigColor unset.
            if ((Properties)hshCtl[p] != null)
                ((Properties)hshCtl[p]).Value = value;
            else
            {
                Properties c = new Properties();
                c.Value = value;
                hshCtl[p] = c;
            }
        }
        [Description("Control to compare with"), Category("Validation")]
        public Control GetCompareControl(Control p)
        {
            if (hshCtl.ContainsKey(p))
            {
                return ((Properties)hshCtl[p]).CompareControl;
            }
            else
            {
                return null;
            }
        }
        public void SetCompareControl(Control p, Control cmp)
        {
            // A record made here keeps Value and CustomError empty, so CheckCompare then tests
            // only that the texts match.
            if ((Properties)hshCtl[p] != null)
                ((Properties)hshCtl[p]).CompareControl = cmp;
            else
            {
                Properties c = new Properties();
                c.CompareControl = cmp;
                hshCtl[p] = c;
            }
        }
        [Description("Custom error message for the control in case of error(optional)"), Category("Validation")]
        public string GetCustomError(Control p)
        {
            if (hshCtl.ContainsKey(p))
                return ((Properties)hshCtl[p]).CustomError;
            else
                return null;
        }
        public void SetCustomError(Control p, string err)
        {
            // An empty or null CustomError makes SetError fall back to DefaultError.
            if ((Properties)hshCtl[p] != null)
                ((Properties)hshCtl[p]).CustomError = err;
            else
            {
                Properties c = new Properties();
                c.CustomError = err;
                hshCtl[p] = c;
            }
        }
        #endregion
        #region validate
        /// <summary>
        /// Returns true when no checked control has an error. It works in two passes so that every
        /// check finishes before any result is shown: the first sets HasError and DefaultError for
        /// each record, and the second displays or clears them.
        /// </summary>
        public bool Validate()
        {
            foreach (DictionaryEntry c in hshCtl)
            {
                Control ctl = c.Key as Control;
                // Each Check method only acts on the control types it handles, such as text boxes
                // for String or lists for Index. For any other control it leaves the record alone,
                // so HasError carries over from before.
                switch (((Properties)hshCtl[ctl]).Validation)
                {
                    case Properties.Validator.String:
                        CheckString((Properties)hshCtl[ctl], ctl);
                        break;
                    case Properties.Validator.Number:
                        CheckNum((Properties)hshCtl[ctl], ctl);
                        break;
                    case Properties.Validator.Range:
                        CheckRange((Properties)hshCtl[ctl], ctl);
                        break;
                    case Properties.Validator.Date:
                        CheckDate((Properties)hshCtl[ctl], ctl);
                        break;
                    case Properties.Validator.Alphanumeric:
                        CheckAlpha((Properties)hshCtl[ctl], ctl);
                        break;
                    case Properties.Validator.Index:
                        CheckIndex((Properties)hshCtl[ctl], ctl);
                        break;
                    case Properties.Validator.RegularExpression:
                        CheckRegEx((Properties)hshCtl[ctl], ctl);
                        break;
                    case Properties.Validator.Compare:
                        CheckCompare((Properties)hshCtl[ctl], ctl);
                        break;
                }

            }
            bool hasErr = false;
            foreach (DictionaryEntry c in hshCtl)
            {
                Control ctl = c.Key as Control;
                // SetError runs for each record before the break test, so in prompt mode the
                // controls visited after the first failing one are neither shown nor cleared in
                // this call.
                SetError((Properties)c.Value, ctl);
                if (((Properties)c.Value).HasError)
                    hasErr = true;
                // hasErr stays true once set, so this breaks at the first failing control in the
                // hashtable's enumeration order, which need not match the form's layout or tab
                // order.
                if (promptEveryError && hasErr)
                {
                    ctl.Focus();
                    break;
                }
            }

            // The flash starts only when animation is on, the same case in which SetError skipped
            // the static color. alt and inc are reset, so every flash starts on the error color
            // and lasts five ticks.
            if (animateBg && showErrorBgColor && hasErr)
            {
                alt = false;
                inc = 0;
                tmrBlink.Interval = bgBlinkRate;
                tmrBlink.Start();
            }
            // In prompt mode SetError already showed a box for the error, so the summary box
            // appears only in the other mode.
            if ((!promptEveryError && ShowMessageBox) && hasErr)
            {
                // Empty text and title are replaced by defaults and written back to the fields, so
                // the property getters return those defaults afterwards.
                if (msgErrorText == null || msgErrorText == "")
                    msgErrorText = "Please correct all the errors before proceeding";
                if (msgTitle == null || msgTitle == "")
                    msgTitle = "Error";
                MessageBox.Show(msgErrorText, msgTitle, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }

            return !hasErr;
        }
        #endregion
        #region SetError
        /// <summary>
        /// Shows one record's result on its control. The error text is CustomError when one is
        /// given, otherwise the DefaultError left by the check.
        /// </summary>
        private void SetError(Properties p, Control ctl)
        {
            if (p.HasError)
            {
                string err = "";
                if (p.CustomError != null && p.CustomError != "")
                    err = p.CustomError;
                else
                    err = p.DefaultError;

                // With animation on, the timer does the coloring, so nothing is painted here.
                if (ShowErrorBgColor && !animateBg)
                {
                    ctl.BackColor = ErrorBgColor;
                }
                if (ShowToolTip)
                    errToolTip.SetToolTip(ctl, err);
                if (ShowErrorProvider)
                {
                    errProvider.SetIconAlignment(ctl,errAlign);
                    errProvider.SetError(ctl, err);
                }
                // msgTitle gets its default only on Validate's summary path, so this box uses
                // whatever title has been set so far.
                if (promptEveryError && ShowMessageBox)
                {
                    MessageBox.Show(err, msgTitle, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                }

            }
            else
            {
                // Records with Validation None are skipped, so their OrigColor is never painted
                // onto the control; the others get their captured color back, and empty strings
                // clear the tooltip and the error icon.
                if (p.Validation != Properties.Validator.None)
                {
                    ctl.BackColor = p.OrigColor;
                    errToolTip.SetToolTip(ctl, "");
                    errProvider.SetError(ctl, "");
                }
            }
        }
        #endregion
        #region Animate
        /// <summary>
        /// Flips every failing control between ErrorBgColor and OrigColor. Starting from Validate's
        /// reset, tick 1 paints the error color, tick 2 the original, tick 3 the error, tick 4 the
        /// original and tick 5 the error. After tick 5 inc is 5, the timer stops, and the error
        /// color stays; at the default 250 ms that takes about 1.25 s.
        /// </summary>
        private void tmrBlink_Tick(object sender, EventArgs e)
        {
            foreach (DictionaryEntry c in hshCtl)
            {
                Control ctl = c.Key as Control;
                if (((Properties)c.Value).HasError)
                {
                    if (alt)
                    {
                        ctl.BackColor = ((Properties)c.Value).OrigColor;
                    }
                    else
                    {
                        ctl.BackColor = ErrorBgColor;
                    }
                }
                // Mirrors Validate's early stop: in prompt mode the loop ends at the first failing
                // control in the same enumeration order, the one Validate focused.
                if (((Properties)c.Value).HasError && promptEveryError)
                    break;
            }
            alt = !alt;
            inc++;
            if (inc > 4)
                tmrBlink.Stop();
        }
        #endregion
        #region Helpers
        /// <summary>
        /// Empty text always fails. When Value parses as an int it also sets a minimum length:
        /// Value "5" with text "abc" gives 3 &lt; 5 and the "should be atleast 5 characters long"
        /// message. When Value does not parse, val stays 0 and any non-empty text passes.
        /// </summary>
        private void CheckString(Properties p, Control ctl)
        {
            int val = 0;
            if (ctl is TextBox || ctl is RichTextBox || ctl is MaskedTextBox)
            {
                int.TryParse(p.Value, out val);
                if (ctl.Text.Length == 0)
                {
                    p.HasError = true;
                    p.DefaultError = "Please fill " + GetName(ctl);
                }
                else
                {
                    if (ctl.Text.Length < val)
                    {
                        p.HasError = true;
                        p.DefaultError = GetName(ctl) + " should be atleast " + val + " characters long";
                    }
                    else
                        p.HasError = false;
                }
            }
        }

        /// <summary>
        /// Empty text passes. Otherwise the text must parse as a decimal not below Value, which
        /// counts as 0 when it does not parse. With Value "10", "7.5" fails and "10" passes,
        /// because only d &lt; val is an error; text such as "ten" gets the "should be a number"
        /// message.
        /// </summary>
        private void CheckNum(Properties p, Control ctl)
        {
            decimal val = 0.0000m;
            // decimal.TryParse follows the current culture, so the decimal separators in both
            // Value and the text follow the user's settings.
            decimal.TryParse(p.Value, out val);
            if (ctl is TextBox || ctl is RichTextBox || ctl is MaskedTextBox)
            {
                decimal d = 0.0000m;
                if (ctl.Text.Length > 0)
                {
                    if (decimal.TryParse(ctl.Text.ToString(), out d))
                    {
                        if (d < val)
                        {
                            p.HasError = true;
                            p.DefaultError = GetName(ctl) + " should be a number greater than " + val;
                        }
                        else
                            p.HasError = false;
                    }
                    else
                    {
                        p.HasError = true;
                        p.DefaultError = GetName(ctl) + " should be a number";
                    }

                }
                else
                    p.HasError = false;

            }
        }
        /// <summary>
        /// Value gives the order of the three slash-separated parts and is compared
        /// case-insensitively against "dmy", "mdy" and "ymd". Any other Value leaves dd, mm and yy
        /// at 0, so the check fails further down.
        /// </summary>
        private void CheckDate(Properties p, Control ctl)
        {
            
            int dd = 0;
            int mm = 0;
            int yy = 0;
            DateTime date;
            if (p.Value != null)
            {
                if (ctl is TextBox || ctl is RichTextBox || ctl is MaskedTextBox)
                {
                    // Fails text with no slash, or with only one, where the first and last slash
                    // found are the same.
                    if (ctl.Text.IndexOf("/") < 0 || ctl.Text.IndexOf("/") == ctl.Text.LastIndexOf("/"))
                    {
                        p.HasError = true;
                        p.DefaultError = "Date is not in specified format";
                        return;
                    }
                    if (p.Value.ToLower() == "dmy")
                    {
                        int.TryParse(ctl.Text.Substring(0, ctl.Text.IndexOf("/")), out dd);
                        // The middle part lies between the first and last slash, so its length is
                        // the last index minus the first minus one. For "25/12/24" the slashes are
                        // at 2 and 5, and Substring(3, 2) gives "12". For "1/2/3/4" the middle is
                        // "2/3", which does not parse, so mm stays 0.
                        int.TryParse(ctl.Text.Substring(ctl.Text.IndexOf("/") + 1, ctl.Text.LastIndexOf("/") - ctl.Text.IndexOf("/")-1), out mm);
                        int.TryParse(ctl.Text.Substring(ctl.Text.LastIndexOf("/") + 1), out yy);
                       
                    }
                    else if (p.Value.ToLower() == "mdy")
                    {
                        int.TryParse(ctl.Text.Substring(0, ctl.Text.IndexOf("/")), out mm);
                        int.TryParse(ctl.Text.Substring(ctl.Text.IndexOf("/") + 1, ctl.Text.LastIndexOf("/") - ctl.Text.IndexOf("/")-1), out dd);
                        int.TryParse(ctl.Text.Substring(ctl.Text.LastIndexOf("/") + 1), out yy);
                    }
                    else if (p.Value.ToLower() == "ymd")
                    {
                        // For ymd the last part is the day and the first part is the year.
                        int.TryParse(ctl.Text.Substring(ctl.Text.LastIndexOf("/") + 1), out dd);
                        int.TryParse(ctl.Text.Substring(ctl.Text.IndexOf("/") + 1, ctl.Text.LastIndexOf("/") - ctl.Text.IndexOf("/")-1), out mm);
                        int.TryParse(ctl.Text.Substring(0, ctl.Text.IndexOf("/")), out yy);
                    }
                    // Every part must be above 0. Only a year part below 100 is accepted; 1000 is
                    // added to it and the rebuilt month/day/year string goes to DateTime.TryParse,
                    // with a second try after another 1000 is added. For "25/12/24" with dmy, yy
                    // becomes 1024 and "12/25/1024" is tried first.
                    if ((dd > 0 && mm > 0) && (yy > 0))
                    {
                        date = new DateTime();
                        if (yy < 100)
                            yy = 1000 + yy;
                        else
                        {
                            p.HasError = true;
                            p.DefaultError = "Date is not in specified format";
                            return;
                        }
                        if (DateTime.TryParse(mm + "/" + dd + "/" + yy, out date))
                            p.HasError = false;
                        else
                        {
                            if (DateTime.TryParse(mm + "/" + dd + "/" + (yy + 1000), out date))
                                p.HasError = false;
                            else
                            {
                                p.HasError = true;
                                p.DefaultError = "Date is not in specified format";
                            }
                        }
                    }
                    else
                    {
                        p.HasError = true;
                        p.DefaultError = "Date is not in specified format";
                    }
                }
            }
        }
        /// <summary>
        /// Value must hold two decimals split at its first comma, such as "1,10". The comma cannot
        /// come first and the string must be at least three characters long; otherwise, or if
        /// either bound fails to parse, nothing is checked and HasError is unchanged.
        /// </summary>
        private void CheckRange(Properties p, Control ctl)
        {
            decimal val1 = 0.0000m;
            decimal val2 = 0.0000m;
            decimal dummy = 0.0000m;
            string val = p.Value;
            if (val.IndexOf(",") > 0 && val.Length > 2)
            {
                if (decimal.TryParse(val.Substring(0, val.IndexOf(",")), out val1) && decimal.TryParse(val.Substring(val.IndexOf(",") + 1), out val2))
                {
                    // Reversed bounds are swapped, so "10,1" also means 1 to 10. Both ends are
                    // inclusive: 1 and 10 pass, while 10.5 fails.
                    if (val1 > val2)
                    {
                        dummy = val1;
                        val1 = val2;
                        val2 = dummy;
                    }
                    decimal d = 0.0000m;
                    if (ctl is TextBox || ctl is RichTextBox || ctl is MaskedTextBox)
                    {
                        // Unlike CheckNum, empty text fails here with the "should be a number"
                        // message.
                        if (decimal.TryParse(ctl.Text, out d))
                        {
                            if (d >= val1 && d <= val2)
                                p.HasError = false;
                            else
                            {
                                p.HasError = true;
                                p.DefaultError = GetName(ctl) + " should be a number between " + val1 + " and " + val2;
                            }
                        }
                        else
                        {
                            p.HasError = true;
                            p.DefaultError = GetName(ctl) + " should be a number";
                        }
                    }
                }
            }
        }
        private void CheckAlpha(Properties p, Control ctl)
        {
            // The pattern matches any single character outside the ASCII letters and digits, so
            // one space, accented letter or symbol anywhere fails the check; "ab 1" fails and
            // "ab1" passes.
            Regex r = new Regex("[^a-zA-Z0-9]");
            if (ctl is TextBox || ctl is RichTextBox || ctl is MaskedTextBox)
            {
                if (!r.IsMatch(ctl.Text))
                {
                    // Text that passes the character test is then held to the optional minimum
                    // length in Value; empty text passes unless Value asks for a length above 0.
                    p.HasError = false;
                    int val = 0;
                    if (int.TryParse(p.Value, out val))
                    {
                        if (ctl.Text.Length < val)
                        {
                            p.HasError = true;
                            p.DefaultError = GetName(ctl) + " should be atleast " + val + " characters long";
                        }
                    }
                }
                else
                {
                    p.HasError = true;
                    p.DefaultError = GetName(ctl) + " should be alphanumeric value";
                }
            }
        }
        /// <summary>
        /// The selected index must be at least Value. SelectedIndex is -1 when nothing is selected,
        /// so Value "0" requires any selection, while "1" also rejects the first item, such as a
        /// leading placeholder entry. A non-numeric Value, or a control that is neither a ComboBox
        /// nor a ListBox, leaves HasError unchanged.
        /// </summary>
        private void CheckIndex(Properties p, Control ctl)
        {
            int val = 0;
            if (p.Value != null)
            {
                if (int.TryParse(p.Value, out val))
                {
                    if (ctl is ComboBox)
                    {
                        if (((ComboBox)ctl).SelectedIndex < val)
                        {
                            p.HasError = true;
                            p.DefaultError = "Please select " + GetName(ctl);
                        }
                        else
                            p.HasError = false;
                    }
                    if (ctl is ListBox)
                    {
                        if (((ListBox)ctl).SelectedIndex < val)
                        {
                            p.HasError = true;
                            p.DefaultError = "Please select " + GetName(ctl);
                        }
                        else
                            p.HasError = false;
                    }
                }
            }
        }
        /// <summary>
        /// IsMatch succeeds when the pattern matches anywhere in the text, so the pattern "\d+"
        /// accepts "abc1"; the pattern needs ^ and $ to require the whole text to match.
        /// </summary>
        private void CheckRegEx(Properties p, Control ctl)
        {
            if (p.Value != null)
            {
                // A new Regex is built on every call, and an invalid pattern throws
                // ArgumentException, which leaves Validate.
                Regex r = new Regex(p.Value);
                if (ctl is TextBox || ctl is RichTextBox || ctl is MaskedTextBox)
                {
                    if (r.IsMatch(ctl.Text))
                        p.HasError = false;
                    else
                    {
                        p.HasError = true;
                        p.DefaultError = GetName(ctl) + " is not in correct format";
                    }
                }
            }
        }
        /// <summary>
        /// Both this control and CompareControl must be text-entry controls; otherwise nothing is
        /// checked. The optional minimum length in Value is tested first.
        /// </summary>
        private void CheckCompare(Properties p, Control ctl)
        {
            if (ctl is TextBox || ctl is RichTextBox || ctl is MaskedTextBox)
            {
                if (p.CompareControl != null)
                {
                    if (p.CompareControl is TextBox || p.CompareControl is RichTextBox || p.CompareControl is MaskedTextBox)
                    {
                        int val = 0;
                        if (p.Value != null)
                        {
                            if (int.TryParse(p.Value, out val))
                            {
                                if (ctl.Text.Length < val)
                                {
                                    p.DefaultError = "Please fill " + GetName(ctl);
                                    p.HasError = true;
                                }
                                else
                                    p.HasError = false;
                            }
                        }
                        // This ordinal, case-sensitive text comparison sets HasError again after
                        // the length test, so its outcome is the one that stays. For boxes holding
                        // "abc" and "abd" the message is "... does not match with ...".
                        if (p.CompareControl.Text != ctl.Text)
                        {
                            p.HasError = true;
                            p.DefaultError = GetName(ctl) + " does not match with " + GetName(p.CompareControl);
                        }
                        else
                            p.HasError = false;
                    }
                }
            }
        }
        /// <summary>
        /// Supplies the display name for every DefaultError: the Tag's text when a Tag is set,
        /// otherwise the control's Name, so setting Tag changes how a control is named in messages.
        /// </summary>
        public string GetName(Control ctl)
        {
            if (ctl.Tag == null)
                return ctl.Name;
            else
                return ctl.Tag.ToString();
        }
        #endregion
        #region ISupportInitialize Members

        /// <summary>
        /// Both ISupportInitialize methods are empty, so the designer's BeginInit/EndInit calls
        /// around property setup have no effect.
        /// </summary>
        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
            if (!DesignMode)
            {
            }
        }
        #endregion
    }
}
