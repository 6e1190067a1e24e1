/*
 * Renders the model held by the application object and turns mouse and key input into selection,
 * dragging, panning and influence-connection steps. MouseDown records the press point in both
 * previousMousePos and lastMousePos, then hit-tests objects and influences to either feed a
 * connection step to the model, keep the current selection, or reselect. MouseMove then uses the
 * difference of those two positions to move selected objects or scroll the view, and MouseUp
 * clears the button flag that switches MouseMove between dragging and connection preview. Paint
 * applies the scroll offset and zoom as one transform, draws grid dots and numbered page outlines,
 * then has the model draw itself with the last pointer position. Errors and requests to leave
 * influence mode reach the host through the Message and ExitInfluenceMode events.
 */
using System.ComponentModel;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;


namespace Dcide

{
    // the panel which does all the hard work
    public class GraphicalPanel : System.Windows.Forms.UserControl
    {

        /// <summary>
        /// Used as a multiplier, not a percentage: Paint scales by it, the hit-tests receive it,
        /// and the preview point is divided by it.
        /// </summary>
        private float    zoomPercent = 1;              // the scale of display
        private bool     mouseButtonDown = false;      // for dragging support
        /// <summary>
        /// Without snapping this is advanced on every move; with snapping it only advances when a
        /// step exceeds GridSize, so it acts as an anchor where small moves accumulate.
        /// </summary>
        private Point    previousMousePos = new Point(0, 0); // prev mouse position, used to calculate drag distances
        private Point    lastMousePos = new Point(0, 0); // for previewing line connnections
        private IApplication app;                      // the current application being run
        /// <summary>
        /// Set by KeyDown, and cleared together with shiftPressed by any KeyUp; while either is
        /// set, clicks add to the selection instead of replacing it.
        /// </summary>
        private bool     ctrlPressed = false;          // true iff the control key has been pressed
        private bool     shiftPressed = false;         // true iff the shift key has been pressed
        private List<Influence> wires = new List<Influence>();// list of all connections (influences)
        private bool     snapToGrid = false;           // snap objects to grid?
        /// <summary>
        /// Spacing in pixels for both the dotted grid and the snap step.
        /// </summary>
        private int      gridSize = 10;                // dimension of the grid size
        private bool     showGrid = false;             // should the grid be shown
        private bool     displayPrintArea = true;      // should print area outline be displayed
        /// <summary>
        /// Size of one page tile; Paint repeats it across AutoScrollMinSize.
        /// </summary>
        private Size     printAreaSize = new Size(100, 100);// dimensions of print area
        private IContainer components = null;

        /// <summary>
        /// A default Application is created first so every handler has a model to read before
        /// SetApplication supplies the real one.
        /// </summary>
        public GraphicalPanel()
        {
            app = new Application();
            InitializeComponent();
        }

        /// <summary>
        /// Replaces the model source without repainting; the caller must invalidate if the display
        /// should change.
        /// </summary>
        public void SetApplication(Application app)
        {
            this.app = app;
        }

        /// <summary>
        /// Ends any drag so MouseMove returns to preview tracking.
        /// </summary>
        private void GraphicalPanel_MouseUp(object sender, MouseEventArgs e)
        {
            MouseButtonDown = false;
            if (app.Model.ConnectionState == ConnectionState.AbortedIllegal
                || app.Model.ConnectionState == ConnectionState.Idle)
            {
            }
            // Only the SizeAll cursor set by a press on empty space is reset, so a Cross cursor
            // shown while adding influences survives the release.
            if (Cursor == Cursors.SizeAll)
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// With the button up, this only tracks the pointer for the connection preview; with it
        /// down, it moves selected objects or pans.
        /// </summary>
        private void GraphicalPanel_MouseMove(object sender, MouseEventArgs e)
        {
            if (!MouseButtonDown)
            {
                if (app.Model.ConnectionState == ConnectionState.WaitingForEnd)
                {
                    // Paint reads lastMousePos to draw the rubber-band line from the chosen start
                    // object to the pointer.
                    previousMousePos = new Point(lastMousePos.X, lastMousePos.Y);
                    lastMousePos = new Point(e.X, e.Y);
                    Invalidate();
                }
            }
            else  // mouse is down
            {
                bool    refreshNeeded = false;
                int     dim = 0;
                bool    resetSize = false;
                // Start from the current scroll minimum so the area below can only grow here;
                // shrinking happens in ActionRecalculateSize.
                int     minWidth = AutoScrollMinSize.Width;
                int     minHeight = AutoScrollMinSize.Height;
                int     delta = 0;
                int     newPositionX = 0;
                int     newPositionY = 0;
                // Set true once any selected object was moved; if it stays false the drag pans the
                // view instead.
                bool    objectMoved = false;

                if (SnapToGrid)
                {
                    // previousMousePos is deliberately not advanced here, so it stays at the press
                    // point or the last snapped step.
                    lastMousePos = new Point(e.X, e.Y);
                }
                else
                {
                    previousMousePos = new Point(lastMousePos.X, lastMousePos.Y);
                    lastMousePos = new Point(e.X, e.Y);
                }
                // The anchor and the pointer in unscaled model units, taken once so that every
                // selected object moves by the same step at any zoom.
                Point anchor = new Point((int)(previousMousePos.X / zoomPercent), (int)(previousMousePos.Y / zoomPercent));
                Point pointer = new Point((int)(lastMousePos.X / zoomPercent), (int)(lastMousePos.Y / zoomPercent));
                // While adding influences, presses build connections, so objects are not moved and
                // the drag pans instead.
                if (app.State != ApplicationState.AddingInfluence)
                {
                    foreach (GraphicalObject p in app.Model.Objects.Values)
                    {
                        if (p.Selected)
                        {
                            if (SnapToGrid)
                            {
                                newPositionX = p.Left;
                                newPositionY = p.Top;
                                delta = pointer.X - anchor.X;
                                // Strict comparison: a move of exactly GridSize does not snap.
                                // Example: GridSize 10, anchor X 100, Left 37; pointer at 105
                                // gives delta 5 and nothing moves; pointer at 112 gives
                                // (37+12)/10*10 = 40 and the anchor becomes 112.
                                if (Math.Abs(delta)>GridSize) {
                                    newPositionX = (p.Left + pointer.X - anchor.X) / GridSize * GridSize;
                                    previousMousePos.X = lastMousePos.X;
                                }
                                delta = pointer.Y - anchor.Y;
                                if (Math.Abs(delta) > GridSize) {
                                    newPositionY = (p.Top + pointer.Y - anchor.Y) / GridSize * GridSize;
                                    previousMousePos.Y = lastMousePos.Y;
                                }
                            }
                            else
                            {
                                // Free drag: offset by the pointer movement since the previous
                                // move event.
                                newPositionX = p.Left + pointer.X - anchor.X;
                                newPositionY = p.Top + pointer.Y - anchor.Y;
                            }
                            // Clamp so no object moves left of or above the origin.
                            if (newPositionX < 0)
                            {
                                newPositionX = 0;
                            }
                            if (newPositionY < 0)
                            {
                                newPositionY = 0;
                            }
                            p.Left = newPositionX;
                            p.Top = newPositionY;
                            // Grow the scroll area when the moved object's right or bottom edge
                            // passes the current minimum.
                            dim = p.Left + p.Width;
                            if (dim > AutoScrollMinSize.Width)
                            {
                                minWidth = dim;
                                resetSize = true;
                            }
                            dim = p.Top + p.Height;
                            if (dim > AutoScrollMinSize.Height)
                            {
                                minHeight = dim;
                                resetSize = true;
                            }
                            refreshNeeded = true;
                            objectMoved = true;
                        }
                    }
                }
                // Nothing moved, for example after a press on empty space: pan by the pointer
                // delta, clamped to 0..Maximum. Example: Value 50, pointer moved +20 gives 70.
                if (!objectMoved)
                {
                    if (HScroll)
                    {
                        dim = HorizontalScroll.Value + lastMousePos.X - previousMousePos.X;
                        if (dim < 0)
                        {
                            dim = 0;
                        }
                        else if (dim > HorizontalScroll.Maximum)
                        {
                            dim = HorizontalScroll.Maximum;
                        }
                        HorizontalScroll.Value = dim;
                    }
                    if (VScroll)
                    {
                        dim = VerticalScroll.Value + lastMousePos.Y - previousMousePos.Y;
                        if (dim < 0)
                        {
                            dim = 0;
                        }
                        else if (dim > VerticalScroll.Maximum)
                        {
                            dim = VerticalScroll.Maximum;
                        }
                        VerticalScroll.Value = dim;
                    }
                }
                // Applied once after the loop so the scroll range changes at most once per move
                // event.
                if (resetSize)
                {
                    AutoScrollMinSize = new Size(minWidth, minHeight);
                }
                if (refreshNeeded)
                {
                    // Refresh repaints at once rather than queuing, so the drag follows the
                    // pointer.
                    Refresh();
                }
            }
        }

        /// <summary>
        /// Order matters: a press on an already selected object or influence keeps the selection so
        /// the drag moves the whole group; only otherwise is the selection rebuilt.
        /// </summary>
        private void GraphicalPanel_MouseDown(object sender, MouseEventArgs e)
        {
            bool    refreshNeeded = false;
            bool    insideObject = false;
            string  msg = "";               // error message?

            MouseButtonDown = true;
            // Both positions start at the press point, so the first move's delta is measured from
            // here and the snap anchor begins here.
            lastMousePos = new Point(e.X, e.Y);
            previousMousePos = new Point(e.X, e.Y);

            // see if already active
            foreach (GraphicalObject startObject in app.Model.Objects.Values)
            {
                // The hit-test receives the zoom and the scroll values along with the panel point.
                if (startObject.WithinBlock(lastMousePos, zoomPercent, HorizontalScroll.Value, VerticalScroll.Value)
                    && (startObject.Selected == true))
                {
                    if (app.Model.ConnectionState == ConnectionState.WaitingForEnd
                        || app.Model.ConnectionState == ConnectionState.WaitingForStart)
                    {
                        // A non-empty result is an error text; it is reported and the half-made
                        // connection is dropped.
                        msg = app.Model.ProcessInfluence(startObject);
                        if (msg.Length > 0)
                        {
                            SendMessage(msg);
                            app.Model.AbortInfluenceConnection();
                        }
                        // The cursor follows the application state, which the connection step may
                        // have changed.
                        if (app.State == ApplicationState.AddingInfluence)
                        {
                            Cursor = Cursors.Cross;
                        }
                        else
                        {
                            Cursor = Cursors.Default;
                        }
                    }
                    // Return without touching the selection so the following drag moves every
                    // selected object.
                    return;
                }
            }
            foreach (Influence startInfluence in app.Model.Influences)
            {
                if (startInfluence.WithinBlock(lastMousePos, zoomPercent, HorizontalScroll.Value, VerticalScroll.Value)
                    && (startInfluence.Selected == true))
                {
                    // A selected influence is treated the same way: the selection is kept.
                    return;
                }
            }
            // Every object under the pointer is selected, so overlapping objects can all be picked
            // by one click; the others are deselected unless Ctrl or Shift is held.
            foreach (GraphicalObject startObject in app.Model.Objects.Values)
            {
                if (startObject.WithinBlock(lastMousePos, zoomPercent, HorizontalScroll.Value, VerticalScroll.Value))
                {
                    startObject.Selected = true;
                    refreshNeeded = true;
                    insideObject = true;
                    if (app.Model.ConnectionState == ConnectionState.WaitingForEnd
                        || app.Model.ConnectionState == ConnectionState.WaitingForStart)
                    {
                        msg = app.Model.ProcessInfluence(startObject);
                        if (msg.Length > 0)
                        {
                            SendMessage(msg);
                            app.Model.AbortInfluenceConnection();
                        }
                        if (app.State == ApplicationState.AddingInfluence)
                        {
                            Cursor = Cursors.Cross;
                        }
                        else
                        {
                            Cursor = Cursors.Default;
                        }
                    }
                }
                else if (!ctrlPressed && !shiftPressed)
                {
                    // A repaint is requested only when the deselection actually changed something.
                    if (startObject.Selected)
                    {
                        refreshNeeded = true;
                    }
                    startObject.Selected = false;
                }
            }
            // Same selection rule for influences, after objects, so one click can select both.
            foreach (Influence startInfluence in app.Model.Influences)
            {
                if (startInfluence.WithinBlock(lastMousePos, zoomPercent, HorizontalScroll.Value, VerticalScroll.Value))
                {
                    startInfluence.Selected = true;
                    refreshNeeded = true;
                    insideObject = true;
                }
                else if (!ctrlPressed && !shiftPressed)
                {
                    if (startInfluence.Selected)
                    {
                        refreshNeeded = true;
                    }
                    startInfluence.Selected = false;
                }
            }
            if (refreshNeeded)
            {
                Refresh();
            }
            // A press on empty space shows the SizeAll cursor to signal panning; MouseUp restores
            // it.
            if (!insideObject)
            {
                Cursor = Cursors.SizeAll;
            }
        }

        /// <summary>
        /// Each object under the pointer gets its own properties dialog in turn.
        /// </summary>
        private void GraphicalPanel_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            IApplicationData applicationData;
            foreach (GraphicalObject or in app.Model.Objects.Values)
            {
                if (or.WithinBlock(new Point(e.X, e.Y), zoomPercent, HorizontalScroll.Value, VerticalScroll.Value))
                {
                    // Snapshot taken before the dialog; it is pushed for undo, and the application
                    // marked dirty, only when the dialog reports a change, so a cancelled edit
                    // leaves the undo history unchanged.
                    applicationData = app.Model.Duplicate();
                    if (or.ShowPropertiesDialog())
                    {
                        app.Dirty = true;
                        app.PushUndoStack(applicationData);
                    }
                }
            }
        }

        /// <summary>
        /// Only records modifier state; Escape handling lives in OnKeyDown.
        /// </summary>
        private void GraphicalPanel_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control)
            {
                ctrlPressed = true;
            }
            if (e.Shift)
            {
                shiftPressed = true;
            }
        }

        private void GraphicalPanel_KeyUp(object sender, KeyEventArgs e)
        {
            // Releasing any key clears both flags, not only the released modifier.
            ctrlPressed = false;
            shiftPressed = false;
        }

        private void GraphicalPanel_Paint(object sender, PaintEventArgs e)
        {
            Font     drawFont = new Font("Times New Roman", 12);
            Pen      silverPen = new Pen(Brushes.Silver, 1);
            // Less the scroll offset and divided by zoom because the transform scales and shifts
            // it back. Example: zoom 2, pointer (200,100) scrolled by (40,0) gives (120,50), drawn
            // at (200,100).
            Point    previewPoint = new Point((int)((lastMousePos.X - AutoScrollPosition.X) / zoomPercent), (int)((lastMousePos.Y - AutoScrollPosition.Y) / zoomPercent));

            // also scale the display
            Matrix   transformation = new Matrix(1, 0, 0, 1, AutoScrollPosition.X, AutoScrollPosition.Y);
            // Matrix.Scale prepends, so points are scaled first and then shifted by
            // AutoScrollPosition.
            transformation.Scale(zoomPercent, zoomPercent);
            e.Graphics.Transform = transformation;
            if (ShowGrid)
            {
                // One-pixel dashes every GridSize form the dots, looping up to the visible area's
                // right and bottom edges in unscaled units.
                for (int y = GridSize; y < (Height - AutoScrollPosition.Y) / zoomPercent; y += GridSize)
                {
                    for (int x = GridSize; x < (Width - AutoScrollPosition.X) / zoomPercent; x += GridSize)
                    {
                        e.Graphics.DrawLine(silverPen, x, y, x + 1, y);
                    }
                }
            }
            if (displayPrintArea)
            {
                int pageCounter = 1;
                string  buffer = "";
                // Pages tile from the origin and are numbered left to right, then top to bottom.
                // Example: area 250x150 with 100x100 pages gives x 0, 100, 200 on rows 0 and 100,
                // six pages.
                for (int yValue = 0; yValue < AutoScrollMinSize.Height; yValue += printAreaSize.Height)
                {
                    for (int xValue = 0; xValue < AutoScrollMinSize.Width; xValue += printAreaSize.Width)
                    {
                        buffer = "Page " + pageCounter;
                        e.Graphics.DrawRectangle(silverPen, xValue, yValue, printAreaSize.Width, printAreaSize.Height);
                        e.Graphics.DrawString(buffer, drawFont, Brushes.Silver, xValue, yValue);
                        pageCounter++;
                    }
                }
            }
            // The model is drawn last so it sits above the grid and page outlines.
            app.Model.Draw(e.Graphics, previewPoint.X, previewPoint.Y);
            drawFont.Dispose();
            silverPen.Dispose();
            transformation.Dispose();
        }

        /// <summary>
        /// Called when scrolling occurs
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GraphicalPanel_Scroll(object sender, ScrollEventArgs e)
        {
            // Scrolling changes AutoScrollPosition, which the paint transform uses.
            Refresh();
        }

        private void GraphicalPanel_SizeChanged(object sender, EventArgs e)
        {
            ActionRecalculateSize();
        }
        /// <summary>
        /// Takes the largest Right and Bottom over all objects; with no objects the minimum becomes
        /// 0x0. Unlike dragging, this can shrink the scroll area.
        /// </summary>
        public void ActionRecalculateSize()
        {
            int minWidth = 0;
            int minHeight = 0;

            foreach (GraphicalObject or in app.Model.Objects.Values)
            {
                if (or.Right > minWidth)
                {
                    minWidth = or.Right;
                }
                if (or.Bottom > minHeight)
                {
                    minHeight = or.Bottom;
                }
            }
            AutoScrollMinSize = new Size(minWidth, minHeight);
        }



        /// <summary>
        /// Sets the cursor to a cross
        /// </summary>
        public void  SetCursorToCross()
        {
            // Used by the host to signal influence mode.
            Cursor = Cursors.Cross;
        }
        public void SetCursorToDefault()
        {
            Cursor = Cursors.Default;
        }
        // sends exit influence mode message to main form
        public void SendExitInfluence(string message)
        {
            // Calls each ExitInfluenceMode subscriber in turn with empty EventArgs.
            foreach (EventHandler del in ExitInfluenceMode.GetInvocationList())
            {
                del(this, new EventArgs());
            }
        }
        // send a message to the main form
        public void SendMessage(string message)
        {
            foreach (EventHandler del in Message.GetInvocationList())
            {
                // Handlers receive a MessageEvent typed as EventArgs and must cast it to read the
                // text.
                del(this, new MessageEvent(message));
            }
        }

        // message notify event when an error message needs to send to main form
        public event EventHandler Message;
        /// <summary>
        /// Raised when Escape is pressed while no connection has started or after an illegal one
        /// was aborted, so the host can leave influence mode.
        /// </summary>
        public event EventHandler ExitInfluenceMode;

        /// <summary>
        /// Handle certain keys
        /// </summary>
        /// <param name="e"></param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);  // If you are overriding OnKeyDown and want the base method to be called (the protected member that does the regular event handling), then you must call the overridden method.
            // Escape before a start object is picked asks the host to leave the mode; after a
            // start object it drops the pending connection and repaints to clear the preview line.
            Keys keyChar = e.KeyCode;
            if (keyChar == Keys.Escape)
            {
                if (app.Model.ConnectionState == ConnectionState.WaitingForStart
                    || app.Model.ConnectionState == ConnectionState.AbortedIllegal)
                {
                    SendExitInfluence("");
                }
                else if (app.Model.ConnectionState == ConnectionState.WaitingForEnd)
                {
                    app.Model.AbortInfluenceConnection();
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Get and sets whether the print area is displayed
        /// </summary>
        public bool DisplayPrintArea
        {
            get
            {
                return displayPrintArea;
            }
            set
            {
                displayPrintArea = value;
            }
        }
        /// <summary>
        /// Changes take effect on the next repaint or drag; nothing is redrawn here.
        /// </summary>
        public int GridSize
        {
            get
            {
                return gridSize;
            }
            set
            {
                gridSize = value;
            }
        }

        /// <summary>
        /// Gets and sets the print area size
        /// </summary>
        public Size PrintAreaSize
        {
            get
            {
                return printAreaSize;
            }
            set
            {
                printAreaSize = value;
            }
        }
        public bool ShowGrid
        {
            get
            {
                return showGrid;
            }
            set
            {
                showGrid = value;
            }
        }
        public bool SnapToGrid
        {
            get
            {
                return snapToGrid;
            }
            set
            {
                snapToGrid = value;
            }

        }
        /// <summary>
        /// Set by the down and up handlers; MouseMove uses it to choose between preview tracking
        /// and dragging.
        /// </summary>
        public bool MouseButtonDown
        {
            get
            {
                return mouseButtonDown;
            }
            set
            {
                mouseButtonDown = value;
            }
        }
        /// <summary>
        /// The setter does not repaint or rescale the scroll area; the caller must invalidate.
        /// </summary>
        public float ZoomPercent
        {
            get
            {
                return zoomPercent;
            }
            set
            {
                zoomPercent = value;
            }
        }

        /// <summary>
        /// Disposes designer components, then the control itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Enables auto-scroll with a 100x100 starting minimum and double buffering, which keeps
        /// the Refresh on each drag step from flickering, then wires every handler above.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // GraphicalPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoScrollMinSize = new System.Drawing.Size(100, 100);
            this.DoubleBuffered = true;
            this.Name = "GraphicalPanel";
            this.Size = new System.Drawing.Size(435, 343);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.GraphicalPanel_Paint);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.GraphicalPanel_MouseMove);
            this.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.GraphicalPanel_MouseDoubleClick);
            this.Scroll += new System.Windows.Forms.ScrollEventHandler(this.GraphicalPanel_Scroll);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.GraphicalPanel_KeyUp);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.GraphicalPanel_MouseDown);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.GraphicalPanel_MouseUp);
            this.SizeChanged += new System.EventHandler(this.GraphicalPanel_SizeChanged);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.GraphicalPanel_KeyDown);
            this.ResumeLayout(false);
        }
    }
}
