/*
 * Shows one adapter's serial number, status text and measurement name/value list, and exchanges
 * text telegrams with a host through a Communication object. A 10 ms timer calls IOAction, which
 * polls for one telegram per tick, parses it as a ZENDAROMessage and accepts LP_IN_POS (new serial
 * number) or STATE (status text) only when every attribute checks out. Results come in through
 * TestResult or Simulation, which replace the measurement array, rebuild the list view and call
 * SendPassFail to send the values in LP_RESULT telegrams of five. adapterState is set to Active by
 * SetSerialNumber and to Pass or Fail by a result, and GetSerialNumber hands out the serial number
 * only while it is Active.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using LORREVEX.Framework.Forms;
using LORREVEX.Framework.Options;
using LORREVEX.Framework.Logger;

namespace LORREVEX.Forms
{
  /// <summary>
  /// Form for the monitor program
  /// </summary>
  public class Adapter : DockForm
  {
    #region Fields

    /// <summary>
    /// Designer-created controls; only the two text boxes, the list view and the timer are touched
    /// outside InitializeComponent.
    /// </summary>
    private LORREVEX.Framework.Controls.LORREVEXTextBox serialNumberTextBox;
    private System.Windows.Forms.Label serianlNumberLabel;
    private System.Windows.Forms.Panel listViewPanel;
    private LORREVEX.Framework.Controls.LORREVEXListView listView;
    private System.Windows.Forms.ColumnHeader nameHeader;
    private System.Windows.Forms.ColumnHeader contentHeader;
    private System.Windows.Forms.Label valuesLabel;
    private System.Windows.Forms.Timer statusTimer;
    private System.Windows.Forms.Label statusLabel;
    private LORREVEX.Framework.Controls.LORREVEXTextBox statusTextBox;

    /// <summary>
    /// Used for every outgoing telegram and for the timer's receive; only the logger/communication
    /// constructor assigns it.
    /// </summary>
    private readonly Communication communication;

    /// <summary>
    /// Shown in serialNumberTextBox and sent as the s_code attribute of every LP_RESULT telegram.
    /// </summary>
    private string serialNumber;
    private string status;
    /// <summary>
    /// Empty at start, Active after SetSerialNumber, Pass or Fail after TestResult or Simulation;
    /// ClearSerialNumber does not change it.
    /// </summary>
    public enum AdapterState { Empty, Active, Pass, Fail }
    private Adapter.AdapterState adapterState;
    /// <summary>
    /// Name/value pair shown as one list view row and sent as one s_name_n/s_value_n slot in a
    /// result telegram.
    /// </summary>
    public class MeasurementValue
    {
      /// <summary>
      /// Empty value
      /// </summary>
      public MeasurementValue()
      {
        // Both fields start as empty strings rather than null.
        Name = string.Empty;
        Value = string.Empty;
      }
      /// <summary>
      /// Only a name
      /// </summary>
      public MeasurementValue(string name)
      {
        Name = name;
        Value = string.Empty;
      }
      /// <summary>
      /// Name and value to be displayed
      /// </summary>
      public MeasurementValue(string name, string value)
      {
        Name = name;
        Value = value;
      }
      /// <summary>
      /// name of the measurement value
      /// </summary>
      public string Name;
      /// <summary>
      /// value  to be displayed
      /// </summary>
      public string Value;
    };
    /// <summary>
    /// Always replaced with a new array, never resized; an empty array clears the list view and
    /// still yields one result telegram with five empty slots.
    /// </summary>
    private MeasurementValue[] measurementValues;

    #endregion Fields

    #region Private Methods

    /// <summary>
    /// This method releases all resources
    /// </summary>
    /// <param name="disposing"></param>
    protected override void Dispose(bool disposing)
    {
      // components holds statusTimer, so disposing it stops the polling ticks.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.serialNumberTextBox = new LORREVEX.Framework.Controls.LORREVEXTextBox();
      this.serianlNumberLabel = new System.Windows.Forms.Label();
      this.listViewPanel = new System.Windows.Forms.Panel();
      this.listView = new LORREVEX.Framework.Controls.LORREVEXListView();
      this.nameHeader = new System.Windows.Forms.ColumnHeader();
      this.contentHeader = new System.Windows.Forms.ColumnHeader();
      this.valuesLabel = new System.Windows.Forms.Label();
      this.statusTimer = new System.Windows.Forms.Timer(this.components);
      this.statusLabel = new System.Windows.Forms.Label();
      this.statusTextBox = new LORREVEX.Framework.Controls.LORREVEXTextBox();
      this.listViewPanel.SuspendLayout();
      this.SuspendLayout();
      // 
      // serialNumberTextBox
      // 
      this.serialNumberTextBox.AllowedTestMode = LORREVEX.Framework.Options.TestMode.None;
      this.serialNumberTextBox.AllowedUserLevel = LORREVEX.Framework.Options.UserLevel.Operator;
      this.serialNumberTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.serialNumberTextBox.BackColor = System.Drawing.SystemColors.Info;
      this.serialNumberTextBox.Font = new System.Drawing.Font("Arial", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.serialNumberTextBox.Location = new System.Drawing.Point(12, 31);
      this.serialNumberTextBox.Name = "serialNumberTextBox";
      this.serialNumberTextBox.ReadOnly = true;
      this.serialNumberTextBox.Size = new System.Drawing.Size(209, 39);
      this.serialNumberTextBox.TabIndex = 1;
      this.serialNumberTextBox.TabStop = false;
      this.serialNumberTextBox.TestMode = LORREVEX.Framework.Options.TestMode.None;
      this.serialNumberTextBox.UserLevel = LORREVEX.Framework.Options.UserLevel.Operator;
      // 
      // serianlNumberLabel
      // 
      this.serianlNumberLabel.AutoSize = true;
      this.serianlNumberLabel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.serianlNumberLabel.Location = new System.Drawing.Point(12, 9);
      this.serianlNumberLabel.Name = "serianlNumberLabel";
      this.serianlNumberLabel.Size = new System.Drawing.Size(115, 19);
      this.serianlNumberLabel.TabIndex = 2;
      this.serianlNumberLabel.Text = "Serial number";
      // 
      // listViewPanel
      // 
      this.listViewPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.listViewPanel.Controls.Add(this.listView);
      this.listViewPanel.Location = new System.Drawing.Point(12, 102);
      this.listViewPanel.Name = "listViewPanel";
      this.listViewPanel.Size = new System.Drawing.Size(399, 192);
      this.listViewPanel.TabIndex = 7;
      // 
      // listView
      // 
      this.listView.AllowedTestMode = LORREVEX.Framework.Options.TestMode.None;
      this.listView.AllowedUserLevel = LORREVEX.Framework.Options.UserLevel.Operator;
      this.listView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right))); this.listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.nameHeader,
            this.contentHeader});
      this.listView.FullRowSelect = true;this.listView.GridLines = true;this.listView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
      this.listView.HideSelection = false;
      this.listView.Location = new System.Drawing.Point(4, 3);
      this.listView.MultiSelect = false;
      this.listView.Name = "listView";
      this.listView.Size = new System.Drawing.Size(391, 183);
      this.listView.TabIndex = 0;
      this.listView.TestMode = LORREVEX.Framework.Options.TestMode.None;
      this.listView.UseCompatibleStateImageBehavior = false;
      this.listView.UserLevel = LORREVEX.Framework.Options.UserLevel.Operator;
      this.listView.View = System.Windows.Forms.View.Details;
      // 
      // nameHeader
      // 
      this.nameHeader.Text = "Name";
      this.nameHeader.Width = 120;
      // 
      // contentHeader
      // 
      this.contentHeader.Text = "Value";
      this.contentHeader.Width = 300;
      // 
      // valuesLabel
      // 
      this.valuesLabel.AutoSize = true;
      this.valuesLabel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.valuesLabel.Location = new System.Drawing.Point(12, 80);
      this.valuesLabel.Name = "valuesLabel";
      this.valuesLabel.Size = new System.Drawing.Size(166, 19);
      this.valuesLabel.TabIndex = 8;
      this.valuesLabel.Text = "Measurement values";
      // 
      // statusTimer
      // 
      this.statusTimer.Enabled = true;
      this.statusTimer.Interval = 10;
      this.statusTimer.Tick += new System.EventHandler(this.StatusTimerTick);
      // 
      // statusLabel
      // 
      this.statusLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));this.statusLabel.AutoSize = true;
      this.statusLabel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.statusLabel.Location = new System.Drawing.Point(227, 9);
      this.statusLabel.Name = "statusLabel";
      this.statusLabel.Size = new System.Drawing.Size(58, 19);
      this.statusLabel.TabIndex = 10;
      this.statusLabel.Text = "Status";
      // 
      // statusTextBox
      // 
      this.statusTextBox.AllowedTestMode = LORREVEX.Framework.Options.TestMode.None;
      this.statusTextBox.AllowedUserLevel = LORREVEX.Framework.Options.UserLevel.Operator;
      this.statusTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.statusTextBox.BackColor = System.Drawing.SystemColors.Info;
      this.statusTextBox.Font = new System.Drawing.Font("Arial", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.statusTextBox.Location = new System.Drawing.Point(227, 31);
      this.statusTextBox.Name = "statusTextBox";
      this.statusTextBox.ReadOnly = true;
      this.statusTextBox.Size = new System.Drawing.Size(184, 39);
      this.statusTextBox.TabIndex = 9;
      this.statusTextBox.TabStop = false;
      this.statusTextBox.TestMode = LORREVEX.Framework.Options.TestMode.None;
      this.statusTextBox.UserLevel = LORREVEX.Framework.Options.UserLevel.Operator;
      // 
      // Adapter
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScroll = true;
      this.AutoScrollMinSize = new System.Drawing.Size(400, 300);
      this.ClientSize = new System.Drawing.Size(423, 302);
      this.Controls.Add(this.statusLabel);
      this.Controls.Add(this.statusTextBox);
      this.Controls.Add(this.valuesLabel);
      this.Controls.Add(this.listViewPanel);
      this.Controls.Add(this.serianlNumberLabel);
      this.Controls.Add(this.serialNumberTextBox);
      this.Name = "Adapter";
      this.listViewPanel.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion Windows Form Designer generated code

    /// <summary>
    /// Created first in InitializeComponent so the timer can be registered in it.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    #endregion Private Methods

    #region Public Methods
    /// <summary>
    /// standard constructor
    /// </summary>
    public Adapter()
    {
      // Fields are set before InitializeComponent, which enables the timer.
      status = string.Empty;
      measurementValues = new MeasurementValue[0];
      serialNumber = string.Empty; adapterState=AdapterState.Empty;
      InitializeComponent();
    }
    /// <summary>
    /// Constructor with logger and communication
    /// </summary>
    /// <param name="logger"></param>
    /// <param name="communication"></param>
    public Adapter(Logger logger, Communication communication)
      : base(logger, null, "Adapter")
    {
      // adapterState is not assigned here, so it keeps the enum default Empty.
      status = string.Empty;
      measurementValues = new MeasurementValue[0];
      this.communication = communication;
      serialNumber = string.Empty;
      InitializeComponent();
    }
    /// <summary>
    /// Sets the serial number and marks the adapter as active
    /// </summary>
    /// <param name="value"></param>
    public void SetSerialNumber(string value)
    {
      // Used when the host reports a part in position; yellow marks a test in progress.
      this.serialNumber = value;
      adapterState = AdapterState.Active;
      serialNumberTextBox.Text = serialNumber;
      serialNumberTextBox.BackColor = System.Drawing.Color.Yellow;
      // Old measurements are dropped so the list does not show the previous part's values.
      measurementValues = new MeasurementValue[0];
      MeasurementValuesToListBox();
    }
    /// <summary>
    /// Sets the status text
    /// </summary>
    /// <param name="value"></param>
    public void SetStatus(string value)
    {
      this.status = value;
      statusTextBox.Text = status;
    }
    /// <summary>
    /// clear the serial number and other data storage
    /// </summary>
    public void ClearSerialNumber()
    {
      // The serial number and list are cleared, but adapterState stays as it was, so an Active
      // state still lets GetSerialNumber return the now empty serial number.
      serialNumber = string.Empty;

      serialNumberTextBox.Text = serialNumber;
      serialNumberTextBox.BackColor = System.Drawing.SystemColors.Info;
      measurementValues = new MeasurementValue[0];
      MeasurementValuesToListBox();
    }
    /// <summary>
    /// An empty serial number keeps the one already shown; results are still sent for it.
    /// </summary>
    public void Simulation(string serialNumberForSimulation, bool pass)
    {
      if (serialNumberForSimulation != string.Empty)
      {
        serialNumber = serialNumberForSimulation;
        serialNumberTextBox.Text = serialNumber;
      }
      serialNumberTextBox.BackColor = pass ? System.Drawing.Color.LimeGreen : System.Drawing.Color.OrangeRed;
      // Three fixed sample values, which fit in one telegram with slots 4 and 5 left empty.
      measurementValues = new MeasurementValue[]
      {
        new MeasurementValue("Voltage", "12.0"),
        new MeasurementValue("Current", "1.5"),
        new MeasurementValue("Resistor", "500.0")
      };
      MeasurementValuesToListBox();
      adapterState = (pass ? AdapterState.Pass : AdapterState.Fail);
      SendPassFail(pass);
    }
    /// <summary>
    /// Rebuilds the list from scratch, one row per measurement, in array order.
    /// </summary>
    private void MeasurementValuesToListBox()
    {
      listView.Items.Clear();
      foreach (MeasurementValue measurementValue in measurementValues)
      {
        listView.Items.Add(new ListViewItem(new string[] { measurementValue.Name, measurementValue.Value }));
      }
    }
    /// <summary>
    /// Sends the result as one or more LP_RESULT telegrams, each carrying machine, serial number,
    /// OK/NOK, a telegram rule and exactly five value and five name slots.
    /// </summary>
    private void SendPassFail(bool pass)
    {
      serialNumberTextBox.BackColor = pass ? System.Drawing.Color.LimeGreen : System.Drawing.Color.OrangeRed;
      int measurementValuesLength = measurementValues.Length;
      // Five values per telegram, at least one: 0 or 5 values give 1 telegram, 7 give ceil(1.4) =
      // 2, 12 give 3.
      int numberOfTelegrams = Math.Max(1, (int)Math.Ceiling(measurementValuesLength / 5.0));

      for (int telegramNumber = 0; telegramNumber < numberOfTelegrams; telegramNumber++)
      {
        int fromIndex = telegramNumber * 5;
        // For 7 values, telegram 0 covers indices 0 to 4 and telegram 1 covers 5 to 6, since
        // toIndex is min(10, 7) = 7.
        int toIndex = Math.Min((telegramNumber * 5) + 5, measurementValuesLength);
        int index = 1;

        string telegramRule;
        // Rule 3 marks a single telegram; otherwise the first is 1, the last is 2 and any between
        // are 0, so three telegrams carry 1, 0, 2.
        if (numberOfTelegrams == 1) telegramRule = "3";
        else
          if (telegramNumber == 0) telegramRule = "1";
          else
            if (telegramNumber == numberOfTelegrams - 1) telegramRule = "2";
            else telegramRule = "0";

        // The capacity is only an initial size hint; the list grows as needed.
        System.Collections.Generic.List<ZENDAROMessage.Attribute> attributes = new System.Collections.Generic.List<ZENDAROMessage.Attribute>(measurementValuesLength + 3);
        attributes.Add(new ZENDAROMessage.Attribute("s_machine", communication.CommunicationOptions.Machine));
        attributes.Add(new ZENDAROMessage.Attribute("s_code", serialNumber));
        attributes.Add(new ZENDAROMessage.Attribute("s_result", pass ? "OK" : "NOK"));
        attributes.Add(new ZENDAROMessage.Attribute("l_telegr", telegramRule));

        for (int measurementValueIndex = fromIndex; measurementValueIndex < toIndex; measurementValueIndex++)
        {
          MeasurementValue measurementValue = measurementValues[measurementValueIndex];
          // index starts at 1, so slots are named s_value_1 to s_value_5 within each telegram.
          attributes.Add(new ZENDAROMessage.Attribute("s_value_" + (index++).ToString(), measurementValue.Value));
        }
        // Pads the remaining slots: after 2 values index is 3, so this adds empty s_value_3,
        // s_value_4 and s_value_5.
        for (int fillIndex = index - 1; fillIndex < 5; fillIndex++)
        {
          attributes.Add(new ZENDAROMessage.Attribute("s_value_" + (index++).ToString(), string.Empty));
        }

        // Names restart at 1 and follow all value slots, using the same padding rule.
        index = 1;
        for (int measurementValueIndex = fromIndex; measurementValueIndex < toIndex; measurementValueIndex++)
        {
          MeasurementValue measurementValue = measurementValues[measurementValueIndex];
          attributes.Add(new ZENDAROMessage.Attribute("s_name_" + (index++).ToString(), measurementValue.Name));
        }
        for (int fillIndex = index - 1; fillIndex < 5; fillIndex++)
        {
          attributes.Add(new ZENDAROMessage.Attribute("s_name_" + (index++).ToString(), string.Empty));
        }

        // Telegrams are sent in order, one Send per telegram.
        communication.Send(TraceLevel.Normal, "Test result", new ZENDAROMessage("LP_RESULT", attributes).ToString());
      }
    }
    /// <summary>
    /// An empty string from Receive means nothing arrived on this tick.
    /// </summary>
    private void IOAction()
    {
      try
      {
        string telegram = communication.Receive(TraceLevel.Normal);
        if (telegram != "")
        {
          ZENDAROMessage message = new ZENDAROMessage(telegram);
          // Message names are matched case-insensitively here and attribute names via ToLower
          // below.
          switch (message.Parameter.ToUpper())
          {
            case "LP_IN_POS":
              {
                string serialNumberReceive = string.Empty;
                bool serialNumberReceive_OK = false;
                bool machineReceive_OK = false;
                // Any unknown attribute clears check, which rejects the whole telegram even if the
                // known ones are valid.
                bool check = true;

                foreach (ZENDAROMessage.Attribute attribute in message.Attributes)
                {
                  switch (attribute.Name.ToLower())
                  {
                    case "s_code":
                      // An empty s_code is logged and leaves the flag unset; with duplicates, a
                      // later empty s_code does not undo an earlier valid one.
                      if (attribute.Value != string.Empty)
                      {
                        serialNumberReceive = attribute.Value;
                        serialNumberReceive_OK = true;
                      }
                      else
                      {
                        Logger.Log(GetType().ToString(), LogLevel.Error, "Receive empty serial number");
                      }
                      break;
                    case "s_machine":
                      // The machine name must equal the configured one exactly, with case.
                      if (attribute.Value == communication.CommunicationOptions.Machine)
                      {
                        machineReceive_OK = true;
                      }
                      else
                      {
                        Logger.Log(GetType().ToString(), LogLevel.Error, "Receive invalid machine name: " + attribute.Value);
                      }
                      break;
                    default:
                      check = false;
                      Logger.Log(GetType().ToString(), LogLevel.Error, "Receive unknown attribute: " + attribute.Name + "=" + attribute.Value);
                      break;
                  }
                }


                // A telegram missing s_code or s_machine is dropped without a log entry, since
                // only bad or unknown values are logged.
                if (check && serialNumberReceive_OK && machineReceive_OK)
                { 
                  Logger.Log(GetType().ToString(), LogLevel.Info, "Receive LP_IN_POS with serial number: " + serialNumberReceive);
                  SetSerialNumber(serialNumberReceive);
                }
              }
              break;
            case "STATE":
              {
                string statusReceive = "";
                // STATE needs a non-empty s_status, the matching s_machine and an s_message
                // attribute, whose value may be empty.
                bool statusReceive_OK = false;
                string messageReceive = "";
                bool messageReceive_OK = false;
                bool machineReceive_OK = false;
                bool check = true;

                foreach (ZENDAROMessage.Attribute attribute in message.Attributes)
                {
                  switch (attribute.Name.ToLower())
                  {
                    case "s_status":
                      if (attribute.Value != string.Empty)
                      {
                        statusReceive = attribute.Value;
                        statusReceive_OK = true;
                      }
                      else
                      {
                        Logger.Log(GetType().ToString(), LogLevel.Error, "Receive empty status");
                      }
                      break;
                    case "s_machine":
                      if (attribute.Value == communication.CommunicationOptions.Machine)
                      {
                        machineReceive_OK = true;
                      }
                      else
                      {
                        Logger.Log(GetType().ToString(), LogLevel.Error, "Receive invalid machine name: " + attribute.Value);
                      }
                      break;
                    case "s_message":
                      messageReceive = attribute.Value;
                      messageReceive_OK = true;
                      break;
                    default:
                      check = false;
                      Logger.Log(GetType().ToString(), LogLevel.Error, "Receive unknown attribute: " + attribute.Name + "=" + attribute.Value);
                      break;
                  }
                }


                if (check && statusReceive_OK && machineReceive_OK && messageReceive_OK)
                {
                  Logger.Log(GetType().ToString(), LogLevel.Info, "Receive STATE with state: " + statusReceive + "/" + messageReceive);
                  // Status is shown as status and message joined by a colon, for example
                  // "RUN:ready".
                  SetStatus(statusReceive + ":" + messageReceive); ;
                }
              }
              break;
            default:
              // Other message names are only logged; nothing is answered.
              Logger.Log(GetType().ToString(), LogLevel.Warning, "Receive unknown message: " + message);
              break;
          }
        }
      }
      catch (Exception exception) 
      {
        // Exceptions are swallowed so the timer keeps polling; Windows Forms timer ticks run on
        // the UI thread, where InvokeRequired is false, so they are logged there.
        if (!InvokeRequired)
        {
          Logger.Log(GetType().ToString(), LogLevel.Error, exception);
          Logger.Log(GetType().ToString(), LogLevel.ErrorTrace, exception.StackTrace);
        }
      }
    }
    /// <summary>
    /// Runs every 10 ms while the timer is enabled.
    /// </summary>
    private void StatusTimerTick(object sender, EventArgs e)
    {
      IOAction();
    }
    public string GetSerialNumber()
    {
      // Pass, Fail or Empty all return an empty string, so a caller sees a serial number only
      // during an active test.
      if (adapterState == AdapterState.Active)
        return serialNumber;
      else return string.Empty;
    }
    public string GetStatus()
    {
      return status;
    }
    #endregion Public Methods

    #region Communication Interface
    /// <summary>
    /// Reports a tester error to the host with the number as decimal text.
    /// </summary>
    public void TestError(int errorNumber, string errorText)
    {
      Logger.Log(GetType().ToString(), LogLevel.Info, "Test error: " + errorNumber + ", " + errorText);
      ZENDAROMessage message = new ZENDAROMessage("LP_TESTER_ERROR", new ZENDAROMessage.Attribute[] { new ZENDAROMessage.Attribute("s_machine", communication.CommunicationOptions.Machine),
        new ZENDAROMessage.Attribute("s_errornumber", errorNumber.ToString()),
        new ZENDAROMessage.Attribute("s_errormessage", errorText) });
      communication.Send(TraceLevel.Normal, "Test error", message.ToString());
    }
    public void RepeatTest()
    {
      Logger.Log(GetType().ToString(), LogLevel.Info, "Repeat test");
      // Asks the host to retest; only the machine name is sent.
      ZENDAROMessage message = new ZENDAROMessage("LP_RETEST", new ZENDAROMessage.Attribute[] { new ZENDAROMessage.Attribute("s_machine", communication.CommunicationOptions.Machine) });
      communication.Send(TraceLevel.Normal, "Repeat test", message.ToString());
    }
    public void RequestStatus()
    {
      Logger.Log(GetType().ToString(), LogLevel.Info, "Request status");
      // Asks the host for its state; the answer arrives later as a STATE telegram handled in
      // IOAction.
      ZENDAROMessage message = new ZENDAROMessage("REQ_STATE", new ZENDAROMessage.Attribute[] { new ZENDAROMessage.Attribute("s_machine", communication.CommunicationOptions.Machine) });
      communication.Send(TraceLevel.Normal, "Request status", message.ToString());
    }
    public void TestEnd()
    {
      Logger.Log(GetType().ToString(), LogLevel.Info, "Test end");
      ZENDAROMessage message = new ZENDAROMessage("LP_TEST_ENDED", new ZENDAROMessage.Attribute[] { new ZENDAROMessage.Attribute("s_machine", communication.CommunicationOptions.Machine) });
      communication.Send(TraceLevel.Normal, "Test end", message.ToString());
    }
    /// <summary>
    /// In simulation an empty serial number keeps the current one; otherwise the given value always
    /// replaces it, even when empty.
    /// </summary>
    public void TestResult(string serialNumberForTestResults, bool pass, string[] names, string[] values, bool simulation)
    {
      Logger.Log(GetType().ToString(), LogLevel.Info, string.Format("Test result: {0} for {1}", pass ? "PASS" : "FAIL", serialNumberForTestResults));
      if (simulation)
      {
        if (serialNumberForTestResults != string.Empty)
        {
          serialNumber = serialNumberForTestResults;
          serialNumberTextBox.Text = serialNumber;
        }
      }
      else
      {
        serialNumber = serialNumberForTestResults;
        serialNumberTextBox.Text = serialNumber;
      }
      serialNumberTextBox.BackColor = pass ? System.Drawing.Color.LimeGreen : System.Drawing.Color.OrangeRed;
      adapterState = (pass ? AdapterState.Pass : AdapterState.Fail);

      // Pairs are cut to the shorter array, so 4 names and 3 values give 3 measurements.
      int length = Math.Min(names.Length, values.Length);
      measurementValues = new MeasurementValue[length];
      for (int index = 0; index < length; index++)
      {
        measurementValues[index] = new MeasurementValue(names[index], values[index]);
      }
      MeasurementValuesToListBox();
      // Sends the result after the list is refreshed, from the same measurement array.
      SendPassFail(pass);
    }
    public void ClearStatus()
    {
      // Clears the status text only; nothing is sent to the host.
      status = string.Empty;
      statusTextBox.Text = status;
    }
    #endregion Communication Interface
  } // end of class Adapter
} // end of namespace LORREVEX.Forms
