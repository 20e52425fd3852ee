using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using LORREVEX.Framework.Options;

namespace LORREVEX.Framework.Visualization
{
  /// <summary>
  /// This user control is intended to display multiplexer configurations.
  /// </summary>
  public partial class MuxDisplay : UserControl
  {
    #region Constants

    /// <summary>
    /// Defines the width for the row title labels.
    /// </summary>
    private const Int32 TitleWidth = 100;

    /// <summary>
    /// Defines the height for the column title labels
    /// </summary>
    private const Int32 TitleHeight = 18;
    #endregion

    #region Variables

    /// <summary>
    /// These are minimums. MuxButtonClick toggles a relay only when the test mode is at least
    /// allowedTestMode and the user level is at least allowedUserLevel, so the enum order decides
    /// who may switch relays.
    /// </summary>
    private TestMode allowedTestMode;
    private UserLevel allowedUserLevel;
    /// <summary>
    /// A UserControl does not draw its own Text, so ColumnLabelPaint draws each column title.
    /// </summary>
    private UserControl[] columnLabels;

    /// <summary>
    /// The columns defined for this display
    /// </summary>
    private readonly Int32 columns;

    /// <summary>
    /// The images for all defined multiplexer types
    /// </summary>
    private Image[] images;

    /// <summary>
    /// An array of all grid navigation buttons.
    /// </summary>
    private Button[,] muxButtons;

    /// <summary>
    /// An array of all row title labels.
    /// </summary>
    private Label[] rowLabels;

    /// <summary>
    /// The rows defined for this display
    /// </summary>
    private readonly Int32 rows;
    private TestMode testMode;
    private UserLevel userLevel;

    /// <summary>
    /// Defines an element for the tooltip strip.
    /// </summary>
    private ToolTip toolTip;

    #endregion

    #region Event - EventHandler - StateChanged

    /// <summary>
    /// Defines an event handler that handles the <see cref="StateChanged"/> event.
    /// </summary>
    private EventHandler stateChangedHandler = null;

    #endregion

    #region Nested type: MuxStatus

    /// <summary>
    /// Defines a state for every cell.
    /// </summary>
    public class MuxStatus
    {
      #region Constructors

      /// <summary>
      /// Initializes a new instance of the <see cref="MuxStatus"/> class. This constructor is
      /// usually not invoked from outside.
      /// </summary>
      /// <param name="rows">The rows defined for this display.</param>
      /// <param name="columns">The columns defined for this display.</param>
      /// <param name="parent">The display type that holds this comment.</param>
      public MuxStatus(int rows, int columns, MuxDisplay parent)
      {
        // Every cell starts false (off). Each later change refreshes that cell's button, so
        // muxButtons must already be filled before any cell is set.
        this.parent = parent;
        status      = new bool[rows,columns];
      }

      #endregion

      #region Variables

      /// <summary>
      /// Defines the parent of this instance.
      /// </summary>
      private readonly MuxDisplay parent;

      /// <summary>
      /// Defines the array for safe saving the state of every cell. No check is done.
      /// </summary>
      private readonly bool[,] status;

      #endregion

      /// <summary>
      /// Provides an indexer for getting and setting the cell state of a single cell.
      /// </summary>
      /// <param name="row">The row number.</param>
      /// <param name="column">The column number.</param>
      /// <value>The state of the cell.</value>
      public bool this[int row, int column]
      {
        get { return status[row, column]; }
        set
        {
          if (status[row,column] != value)
          {
            status[row,column] = value;
            // Only a real change refreshes anything, and only this one cell. Setting the same
            // value again does nothing.
            parent.UpdateType(row,column);
          }
        }
      }
    }

    #endregion

    #region Nested type: MuxType

    /// <summary>
    /// Defines the type for every cell.
    /// </summary>
    public class MuxType
    {
      #region Constructors

      /// <summary>
      /// Initializes a new instance of the <see cref="MuxType"/> class. This constructor is
      /// usually not invoked from outside.
      /// </summary>
      /// <param name="rows">The rows defined for this display.</param>
      /// <param name="columns">The columns defined for this display.</param>
      /// <param name="parent">The display type that holds this comment.</param>
      public MuxType(int rows, int columns, MuxDisplay parent)
      {
        this.parent = parent;
        // Every cell starts as type 0, which maps to the first image.
        type        = new int[rows, columns];
      }

      #endregion

      #region Variables

      /// <summary>
      /// Defines the parent of this instance.
      /// </summary>
      private readonly MuxDisplay parent;

      /// <summary>
      /// Defines the array for safe saving the type of every cell. No check is done.
      /// </summary>
      private readonly int[,] type;

      #endregion

      /// <summary>
      /// Provides an indexer for getting and setting the cell type of a single cell.
      /// </summary>
      /// <param name="row">The row number.</param>
      /// <param name="column">The column number.</param>
      /// <value>The type of the cell.</value>
      public int this[int row, int column]
      {
        get { return type[row, column]; }
        set
        {
          if (type[row, column] != value)
          {
            type[row, column] = value;
            // A type change refreshes the whole grid, not just this cell. On an 8 x 8 grid each
            // changed cell costs 64 refreshes.
            parent.UpdateType();
          }
        }
      }
    }

    #endregion

    #region Nested type: MuxComment

    /// <summary>
    /// Defines a comment for every cell.
    /// </summary>
    public class MuxComment
    {
      #region Constructors

      /// <summary>
      /// Initializes a new instance of the <see cref="MuxComment"/> class. This constructor is
      /// usually not invoked from outside.
      /// </summary>
      /// <param name="rows">The rows defined for this display.</param>
      /// <param name="columns">The columns defined for this display.</param>
      /// <param name="parent">The display type that holds this comment.</param>
      public MuxComment(int rows, int columns, MuxDisplay parent)
      {
        this.parent = parent;
        // Comments start null until set.
        comment     = new string[rows, columns];
      }

      #endregion

      #region Variables

      /// <summary>
      /// Defines the parent of this instance.
      /// </summary>
      private readonly MuxDisplay parent;

      /// <summary>
      /// Defines the array for safe saving the comment of every cell. No check is done.
      /// </summary>
      private readonly string[,] comment;

      #endregion

      /// <summary>
      /// Provides an indexer for getting and setting the cell comment of a single cell.
      /// </summary>
      /// <param name="row">The row number.</param>
      /// <param name="column">The column number.</param>
      /// <value>The comment of the cell.</value>
      public string this[int row, int column]
      {
        get { return comment[row, column]; }
        set
        {
          if (comment[row,column] != value)
          {
            comment[row,column] = value;
            // Only this cell's tooltip is refreshed.
            parent.UpdateComment(row,column);
          }
        }
      }
    }

    #endregion

    #region Nested type: MuxRowsComment

    /// <summary>
    /// Defines a comment for a complete row.
    /// </summary>
    public class MuxRowsComment
    {
      #region Constructors

      /// <summary>
      /// Initializes a new instance of the <see cref="MuxRowsComment"/> class. This constructor is
      /// usually not invoked from outside.
      /// </summary>
      /// <param name="rows">The rows defined for this display.</param>
      /// <param name="parent">The display type that holds this comment.</param>
      public MuxRowsComment(int rows, MuxDisplay parent)
      {
        this.parent = parent;
        comment     = new string[rows];
      }

      #endregion

      #region Variables

      /// <summary>
      /// Defines the parent of this instance.
      /// </summary>
      private readonly MuxDisplay parent;

      /// <summary>
      /// Defines the column comments.
      /// </summary>
      private readonly string[] comment;

      #endregion

      /// <summary>
      /// Provides an indexer for getting and setting the comment of a single row.
      /// </summary>
      /// <param name="row">The row number.</param>
      /// <value>The comment of the row.</value>
      public string this[int row]
      {
        get { return comment[row]; }
        set
        {
          if (comment[row] != value)
          {
            comment[row] = value;
            // The label text is replaced and the control is repainted.
            parent.UpdateRowsComment(row);
          }
        }
      }
    }

    #endregion

    #region Nested type: MuxColumnsComment

    /// <summary>
    /// Defines a comment for a complete column.
    /// </summary>
    public class MuxColumnsComment
    {
      #region Constructors

      /// <summary>
      /// Initializes a new instance of the <see cref="MuxColumnsComment"/> class. This constructor is
      /// usually not invoked from outside.
      /// </summary>
      /// <param name="columns">The columns defined for this display.</param>
      /// <param name="parent">The display type that holds this comment.</param>
      public MuxColumnsComment(int columns, MuxDisplay parent)
      {
        this.parent = parent;
        comment     = new string[columns];
      }

      #endregion

      #region Variables

      /// <summary>
      /// Defines the parent of this instance.
      /// </summary>
      private readonly MuxDisplay parent;

      /// <summary>
      /// Defines the column comments.
      /// </summary>
      private readonly string[] comment;

      #endregion

      /// <summary>
      /// Provides an indexer for getting and setting the comment of a single column.
      /// </summary>
      /// <param name="column">The column number.</param>
      /// <value>The comment of the column.</value>
      public string this[int column]
      {
        get { return comment[column]; }
        set
        {
          if (comment[column] != value)
          {
            comment[column] = value;
            // The label text is replaced and the control is repainted.
            parent.UpdateColumnsComment(column);
          }
        }
      }
    }

    #endregion

    #region Constructor

    /// <summary>
    /// Initializes a new instance of the <see cref="MuxDisplay"/> class. This
    /// is the default constructor. The 
    /// display is set up with 8x8 entries.
    /// </summary>
    public MuxDisplay()
    {
      allowedUserLevel = UserLevel.Operator;
      userLevel        = UserLevel.Operator;
      allowedTestMode  = TestMode.None;
      testMode         = TestMode.None;
      rows             = 8;
      columns          = 8;
      CreateMuxDisplay(false);
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="MuxDisplay"/> class with the given
    /// number of <paramref name="rows"/> and <paramref name="columns"/>.
    /// </summary>
    /// <param name="rows">The rows for the new multiplexer display component.</param>
    /// <param name="columns">The columns for the new multiplexer display component.</param>
    /// <param name="rotated">A value indicating whether the display is rotated.</param>
    public MuxDisplay(int rows, int columns, bool rotated)
    {
      allowedUserLevel = UserLevel.Operator;
      userLevel        = UserLevel.Operator;
      allowedTestMode  = TestMode.None;
      testMode         = TestMode.None;
      this.rows        = rows;
      this.columns     = columns;
      // rotated only swaps the "Row" and "Column" title texts. The grid stays rows x columns.
      CreateMuxDisplay(rotated);
    }

    #endregion

    #region Properties

    /// <summary>
    /// The multiplexer status of all defined rows.
    /// </summary>
    /// <value>The status value.</value>
    public MuxStatus Status { get; private set; }

    /// <summary>
    /// The multiplexer types of all defined rows.
    /// </summary>
    /// <value>The state value.</value>
    public MuxType Type { get; private set; }

    /// <summary>
    /// The multiplexer comments of all defined rows.
    /// </summary>
    /// <value>The comment value.</value>
    public MuxComment Comment { get; private set; }

    /// <summary>
    /// The multiplexer comments of all defined rows.
    /// </summary>
    /// <value>The comment value.</value>
    public MuxRowsComment RowsComment { get; private set; }

    /// <summary>
    /// The multiplexer comments of all defined rows.
    /// </summary>
    /// <value>The comment value.</value>
    public MuxColumnsComment ColumnsComment { get; private set; }

    /// <summary>
    /// Gets the rows defined for this multiplexer display.
    /// </summary>
    /// <value>The rows value.</value>
    public int Rows
    {
      get { return rows; }
    }

    /// <summary>
    /// Gets the columns defined for this multiplexer display.
    /// </summary>
    /// <value>The columns value.</value>
    public int Columns
    {
      get { return columns; }
    }

    /// <summary>
    /// Gets or sets the test mode of the multiplexer (online or offline of the display itself).
    /// </summary>
    /// <value>The test mode.</value>
    public TestMode TestMode
    {
      get { return testMode; }
      // Changing this refreshes nothing. It only takes effect on the next button click.
      set { testMode = value;}
    }

    /// <summary>
    /// Gets or sets the relay test mode allowed for the multiplexer (This will enable changing
    /// relay states, if both this property and the <see cref="TestMode"/> property have the same
    /// values).
    /// </summary>
    /// <value>The test mode.</value>
    public TestMode AllowedTestMode
    {
      get { return allowedTestMode; }
      set { allowedTestMode = value; }
    }

    /// <summary>
    /// Gets the user level of the multiplexer (online or offline of the display itself).
    /// </summary>
    /// <value>The user level.</value>
    public UserLevel UserLevel
    {
      get { return userLevel; }
      // Changing this refreshes nothing. It only takes effect on the next button click.
      set { userLevel = value; }
    }

    /// <summary>
    /// Gets or sets the relay user level allowed for the multiplexer (This will enable changing
    /// relay states, if both this property and the <see cref="UserLevel"/> property are greater or
    /// equal than this).
    /// </summary>
    /// <value>The user level.</value>
    public UserLevel AllowedUserLevel
    {
      get { return allowedUserLevel; }
      set { allowedUserLevel = value; }
    }
    #endregion

    #region Events

    /// <summary>
    /// A state was changed by the operator.
    /// </summary>
    public event EventHandler StateChanged
    {
      add
      {
        // Adding and removing handlers share the lock on this instance. InvokeStateChanged reads a
        // copy of the delegate without the lock.
        lock (this)
          stateChangedHandler += value;
      }
      remove
      {
        lock (this)
          stateChangedHandler -= value;
      }
    }

    #endregion

    #region Methods

    /// <summary>
    /// Updates the cell type of all buttons.
    /// </summary>
    public void UpdateType()
    {
      for (int row = 0; row < Rows; row++)
      {
        for (int column = 0; column < Columns; column++)
        {
          UpdateType(row, column);
        }
      }
    }

    /// <summary>
    /// Updates the cell type of a single button.
    /// </summary>
    /// <param name="row">The row number.</param>
    /// <param name="column">The column number.</param>
    public void UpdateType(int row, int column)
    {
      Button button = muxButtons[row, column];
      // An on relay always shows red_on_16, whatever its type.
      if (Status[row,column])
      {
        // The image is assigned only when it differs, so an unchanged cell is not repainted.
        if (button.Image != Resources.red_on_16)
        {
          button.Image = Resources.red_on_16;
        }
      }
      else
      {
        int typeIndex = Type[row, column];
        // A type outside 0..21 (the images range) shows no image and disables the button, so the
        // cell cannot be toggled.
        if (typeIndex < 0 || typeIndex >= images.Length)
        {
          if (button.Image != null)
          {
            button.Image = null;
          }
          button.Enabled = false;
        }
        else
        {
          Image image = images[typeIndex];
          if (button.Image != image)
          {
            button.Image   = image;
            // Types 0 to 8 and 20 to 21 stay clickable, while types 9 to 19 show an image but are
            // disabled. Enabled is only updated when the image itself changes.
            button.Enabled = typeIndex <= 8 || typeIndex >= 20;
          }
        }
      }
    }

    /// <summary>
    /// Updates the cell comment of all buttons.
    /// </summary>
    public void UpdateComment()
    {
      for (int row = 0; row < Rows; row++)
      {
        for (int column = 0; column < Columns; column++)
        {
          UpdateComment(row, column);
        }
      }
    }

    /// <summary>
    /// Updates the cell comment of a single button.
    /// </summary>
    /// <param name="row">The row number.</param>
    /// <param name="column">The column number.</param>
    public void UpdateComment(int row, int column)
    {
      toolTip.SetToolTip(muxButtons[row, column], Comment[row, column]);
    }

    /// <summary>
    /// Updates the row comment of a certain row.
    /// </summary>
    /// <param name="row">The row number.</param>
    public void UpdateRowsComment(int row)
    {
      // Row labels are indexed by row.
      rowLabels[row].Text = RowsComment[row];
      Invalidate();
    }

    /// <summary>
    /// Updates the column comment of a certain column.
    /// </summary>
    /// <param name="column">The column number.</param>
    public void UpdateColumnsComment(int column)
    {
      // The parameter is a column index and selects a column label.
      columnLabels[column].Text = ColumnsComment[column];
      Invalidate();
    }

    /// <summary>
    /// Invoked every time a column title is to be repainted. The title text is drawn
    /// rotated, so that it reads upwards.
    /// </summary>
    /// <param name="sender">The object that invoked this CALLBACK.</param>
    /// <param name="e">Additional paint event details.</param>
    private static void ColumnLabelPaint(object sender, PaintEventArgs e)
    {
      Graphics g = e.Graphics;

      // rotate the drawing to the left and move the origin back into the visible area.
      g.RotateTransform(270);
      // After the 270 degree rotation, the origin lands TitleWidth - 2 (98) px down the 100 px
      // tall label, 2 px above its bottom edge, and text runs upwards from there.
      g.TranslateTransform(-(TitleWidth - 2), 0);

      // now draw the control's text flipped by the graphics context.
      UserControl label = (UserControl)sender;
      using (Brush brush = new SolidBrush(label.ForeColor))
        g.DrawString(label.Text, label.Font, brush, 0, 0);
    }

    /// <summary>
    /// Creates an instance of a mux display.
    /// </summary>
    /// <param name="rotated">A value indicating whether the display is rotated.</param>
    private void CreateMuxDisplay(bool rotated)
    {
      // There are 22 entries, and entries 11 to 21 repeat the pictures of 0 to 10. Type i and type
      // i + 11 therefore look alike but may differ in Enabled: type 2 is clickable, type 13 is
      // not. This array must be filled before the closing UpdateType call.
      images = new Image[]
        {
          Resources.Mux1, Resources.Mux2, Resources.Mux3, Resources.Mux4, Resources.Mux5,
          Resources.Mux6, Resources.Mux7, Resources.Mux8, Resources.Mux9, Resources.Mux10,
          Resources.Mux11, Resources.Mux1, Resources.Mux2, Resources.Mux3, Resources.Mux4,
          Resources.Mux5, Resources.Mux6, Resources.Mux7, Resources.Mux8, Resources.Mux9,
          Resources.Mux10, Resources.Mux11
        };

      // This creates toolTip, which UpdateComment needs.
      InitializeComponent();
      rowLabels     = new Label[Rows];
      columnLabels  = new UserControl[Columns];
      muxButtons    = new Button[Rows, Columns];
      // From here on, setting a cell refreshes buttons. No setter may run until the loop below has
      // filled muxButtons.
      Status        = new MuxStatus(Rows, Columns, this);
      Comment       = new MuxComment(Rows, Columns, this);
      RowsComment   = new MuxRowsComment(Rows, this);
      ColumnsComment= new MuxColumnsComment(Columns, this);
      Type          = new MuxType(Rows, Columns, this);

      for (int row = 0; row < Rows; row++)
      {
        // Titles and cells step by TitleHeight - 1 = 17 px, so neighbouring 18 px boxes overlap by
        // one pixel and share a border line. Row 3 sits at y = 3 * 17 + 100 = 151, below the 100
        // px tall column titles.
        rowLabels[row] = new Label
          {
            AutoSize = false,
            BorderStyle = BorderStyle.FixedSingle,
            Location = new System.Drawing.Point(0, row * (TitleHeight - 1) + TitleWidth),
            Size = new System.Drawing.Size(TitleWidth, TitleHeight),
            Text = string.Format(rotated ? "Column {0}" : "Row {0}",row),
            TextAlign = System.Drawing.ContentAlignment.MiddleLeft
          };
      }
      Controls.AddRange(rowLabels);

      for (int column = 0; column < Columns; column++)
      {
        columnLabels[column] = new UserControl
          {
            AutoSize = false,
            BorderStyle = BorderStyle.FixedSingle,
            Location = new System.Drawing.Point(column * (TitleHeight - 1) + TitleWidth, 0),
            Size = new System.Drawing.Size(TitleHeight,TitleWidth),
            Text = string.Format(rotated
              ? "Row {0}"
              : "Column {0}", column),
            TabStop = false
          };
        columnLabels[column].Paint += ColumnLabelPaint;
      }
      Controls.AddRange(columnLabels);

      for (int row = 0; row < Rows; row++)
      {
        for (int column = 0; column < Columns; column++)
        {
          // The tag lets the one shared Click handler find its cell.
          muxButtons[row, column] = new Button
            {
              Location = new System.Drawing.Point(
                column * (TitleHeight - 1) + TitleWidth, row * (TitleHeight - 1) + TitleWidth),
              Size = new System.Drawing.Size(TitleHeight, TitleHeight),
              FlatStyle = FlatStyle.Flat,
              Tag = new ButtonIndex(row, column)
            };
          muxButtons[row, column].FlatAppearance.BorderSize = 0;
          muxButtons[row, column].FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
          muxButtons[row, column].Click += MuxButtonClick;
          Controls.Add(muxButtons[row, column]);
        }
      }
      // This applies the initial state (all off, type 0) to every button.
      UpdateType();
    }

    /// <summary>
    /// Invoked every time a cell button is clicked.
    /// </summary>
    /// <param name="sender">The object that invoked this CALLBACK.</param>
    /// <param name="e">Additional event details (not needed).</param>
    private void MuxButtonClick(object sender, EventArgs e)
    {
      // Clicks that fail either level check are ignored without feedback.
      if (testMode >= allowedTestMode && userLevel >= allowedUserLevel)
      {
        ButtonIndex index = (ButtonIndex)((Button)sender).Tag;
        // The Status setter already refreshes this cell. StateChanged fires after the toggle, so
        // handlers read the new state, and the full refresh follows them.
        Status[index.Row, index.Column] = !Status[index.Row, index.Column];
        InvokeStateChanged(new EventArgs());
        UpdateType();
      }
    }

    /// <summary>
    /// Raises the <see cref="StateChanged"/>  for a single modified button.
    /// </summary>
    /// <param name="e">Event details (not needed).</param>
    private void InvokeStateChanged(EventArgs e)
    {
      // The local copy keeps a handler removed between the null check and the call from causing a
      // null invocation.
      var handler = stateChangedHandler;
      if (handler != null)
      {
        handler(this, e);
      }
    }
    #endregion

    #region Nested type: ButtonIndex

    /// <summary>
    /// Defines the row and column of the button. This way the indices are not needed for the event.
    /// </summary>
    private class ButtonIndex
    {
      /// <summary>
      /// Initializes a new instance of the <see cref="ButtonIndex"/> class.
      /// </summary>
      /// <param name="row">The row number.</param>
      /// <param name="column">The column number.</param>
      public ButtonIndex(int row, int column)
      {
        Row    = row;
        Column = column;
      }

      /// <summary>Gets the row number.</summary>
      /// <value>The row value.</value>
      public int Row { get; private set; }

      /// <summary>Gets the column number.</summary>
      /// <value>The column value.</value>
      public int Column { get; private set; }
    }
    #endregion
  }
}
