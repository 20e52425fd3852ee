/*
 * Base class for dockable cards that callers drive by name through GetValue, SetValue, GetStream,
 * SetStream and SetEvent. Names are dotted, such as "Kind.Group". Each override returns how many
 * requests it handled, so these defaults return 0 to mean the name was not handled. Subclasses
 * split the name with GetAttribute and match its parts against their own enums with ContainsEnum.
 * The CardParameter given at construction holds the card's names, which AdjustWindowTitle copies
 * into the caption and tab text. GetReportData and GetReportParameter let a report view collect
 * data from every card.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Data;
using LORREVEX.Framework.Options;
using LORREVEX.Framework.Logger;

namespace LORREVEX.Framework.Forms
{
    /// <summary>
    /// Class
    /// </summary>
    public class Card : DockForm
    {
        private System.ComponentModel.IContainer components = null;
        private CardParameter cardParameter;

        /// <summary>
        /// The parameterless constructor leaves CardParameter null, so AdjustWindowTitle must not
        /// be called on a card built this way.
        /// </summary>
        public Card()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Every parameterized constructor stores the CardParameter before building the controls;
        /// the overloads without a trace pass null for it to the base.
        /// </summary>
        public Card(Logger.Logger logger, Trace trace, string title, int instance, CardParameter cardParameter)
            : base(logger, trace, title, instance)
        {
            CardParameter = cardParameter;
            InitializeComponent();
        }

        public Card(Logger.Logger logger, Trace trace, string persistString, string title, int instance, CardParameter cardParameter)
            : base(logger, trace, persistString, title, instance)
        {
            CardParameter = cardParameter;
            InitializeComponent();
        }

        public Card(Logger.Logger logger, string title, CardParameter cardParameter)
            : base(logger, null, title)
        {
            CardParameter = cardParameter;
            InitializeComponent();
        }

        public Card(Logger.Logger logger, string persistString, string title, CardParameter cardParameter)
            : base(logger, null, persistString, title)
        {
            CardParameter = cardParameter;
            InitializeComponent();
        }

        protected Card(Logger.Logger logger, Trace trace, string title, CardParameter cardParameter)
            : base(logger, trace, title)
        {
            CardParameter = cardParameter;
            InitializeComponent();
        }

        /// <summary>
        /// Method
        /// </summary>
        public virtual int GetValue(string name, out double value, bool query, bool stored)
        {
            // The out value is a fixed sentinel, and the return of 0 tells the caller the name was
            // not handled; overrides that recognise the name return a positive count instead.
            value = -999999999.0;

            return 0;
        }

        /// <summary>
        /// Method
        /// </summary>
        public virtual int GetValue(string name, out string value, bool query, bool stored)
        {
            value = string.Empty;

            return 0;
        }

        /// <summary>
        /// Method
        /// </summary>
        public virtual int GetStream(string name, out double[] value, bool query, bool stored)
        {
            // Empty arrays rather than null are handed out, so callers can read Length without a
            // check.
            value = new double[] { };

            return 0;
        }

        /// <summary>
        /// Method
        /// </summary>
        public virtual int GetStream(string name, out string[] value, bool query, bool stored)
        {
            value = new string[] { };

            return 0;
        }

        /// <summary>
        /// Method
        /// </summary>
        public virtual int SetStream(string name, double[] value, bool query, bool store)
        {
            // In overrides, a true query asks only whether the name would be handled, without
            // acting on it; this default does neither and reports 0.
            return 0;
        }

        /// <summary>
        /// Method
        /// </summary>
        public virtual int SetStream(string name, string[] value, bool query, bool store)
        {
            return 0;
        }

        /// <summary>
        /// Method
        /// </summary>
        public virtual int SetValue(string name, string value, bool query, bool store)
        {
            return 0;
        }

        /// <summary>
        /// Method
        /// </summary>
        public virtual int SetEvent(string name, bool query, bool store)
        {
            return 0;
        }

        /// <summary>
        /// Method
        /// </summary>
        public virtual void PreReset()
        {
        }

        /// <summary>
        /// Method
        /// </summary>
        public virtual void PostReset()
        {
        }

        /// <summary>
        /// Method
        /// </summary>
        protected static string GetAttribute(ref string name)
        {
            // Splits at the first dot only: "Value.Temp.3" leaves name as "Value" and returns
            // "Temp.3", which a second call on that result splits into "Temp" and "3".
            string[] split = name.Split(new Char[] { '.' }, 2);

            name = split[0].Trim();

            // A name without a dot yields an empty string, which callers treat as no group or
            // index.
            return split.Length > 1 ? split[1].Trim() : string.Empty;
        }

        /// <summary>
        /// Copies the window's state into its options before they are saved.
        /// </summary>
        public virtual void UpdateOptions(bool withLayout)
        {
        }

        /// <summary>
        /// True when name is a member of the enum type, compared case-sensitively like Enum.Parse.
        /// </summary>
        protected static bool ContainsEnum(string name, Type enumType)
        {
            return Enum.IsDefined(enumType, name);
        }

        /// <summary>
        /// Method
        /// </summary>
        protected void AdjustWindowTitle(string cardName)
        {
            AdjustWindowTitle(cardName, string.Empty);
        }

        /// <summary>
        /// Method
        /// </summary>
        protected void AdjustWindowTitle(string cardName, string extension)
        {
            // DefaultName is always overwritten, while CardName is filled only when empty, so a
            // name already given to the card survives.
            CardParameter.DefaultName = cardName;

            if (CardParameter.CardName == string.Empty)
            {
                CardParameter.CardName = cardName;
            }

            // Adds one leading space unless the extension is empty or already has one: cardName
            // "Report" with extension "(2)" gives "Report (2)"; an empty extension gives just
            // "Report".
            if (extension != string.Empty && !extension.StartsWith(" "))
            {
                extension = " " + extension;
            }

            // Caption and dock tab text are set from the same string so they stay identical.
            Text = CardParameter.CardName + extension;
            TabText = CardParameter.CardName + extension;
        }

        /// <summary>
        /// Property
        /// </summary>
        public CardParameter CardParameter
        {
            get { return cardParameter; }
            private set { cardParameter = value; }
        }

        #region Report
        /// <summary>
        /// Method
        /// </summary>
        public virtual DataSet GetReportData()
        {
            // Null means this card contributes no data; the report view skips null results when
            // collecting from cards.
            return null;
        }

        /// <summary>
        /// Method
        /// </summary>
        public virtual List<NameValueParameter> GetReportParameter()
        {
            // Null means this card supplies no report parameters.
            return null;
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Method
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(292, 267);
            Name = "Card";
            ResumeLayout(false);
        }
        #endregion
    }
}
