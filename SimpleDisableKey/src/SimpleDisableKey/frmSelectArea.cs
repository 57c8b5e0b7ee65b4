/*
 * Lets the user place and size a rectangle over the desktop, and stores it in the application
 * settings when OK is pressed. A borderless form sized from the screens' working areas draws the
 * rectangle as a gray frame with red handles. Every pixel painted Olive shows through, because
 * Olive is the form's transparency key. MouseDown picks a drag mode from the handle under the
 * pointer, and MouseMove applies the pointer's movement to the shared X, Y, Width and Height
 * fields. Both MouseMove and the four number boxes then rebuild the hit rectangles and repaint,
 * while the isUpdatingValues flag keeps the boxes and the fields from overwriting each other.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SimpleDisableKey.Properties;

namespace SimpleDisableKey
{
    /// <summary>
    /// The form's DialogResult tells the caller which way it closed: OK after the area was copied
    /// into the settings, Cancel with the settings left as they were.
    /// </summary>
    public class frmSelectArea : Form
    {
        #region Private Atributes

        /// <summary>
        /// Hit rectangles derived from the current area by setRectangles: four corner squares, four
        /// edge strips between them, and four centre squares that are drawn but never hit-tested.
        /// They stay Empty until Load.
        /// </summary>
        private Rectangle tlGrip = Rectangle.Empty;

        private Rectangle trGrip = Rectangle.Empty;

        private Rectangle brGrip = Rectangle.Empty;

        private Rectangle blGrip = Rectangle.Empty;

        private Rectangle tGrip = Rectangle.Empty;

        private Rectangle rGrip = Rectangle.Empty;

        private Rectangle bGrip = Rectangle.Empty;

        private Rectangle lGrip = Rectangle.Empty;

        private Rectangle tcGrip = Rectangle.Empty;

        private Rectangle rcGrip = Rectangle.Empty;

        private Rectangle bcGrip = Rectangle.Empty;

        private Rectangle lcGrip = Rectangle.Empty;

        /// <summary>
        /// Pointer position at the previous MouseMove. Each drag step applies the difference from
        /// it and then moves it to the current point, so deltas are per event, not measured from
        /// the press.
        /// </summary>
        private int startX = -1;

        private int startY = -1;

        /// <summary>
        /// Drag mode set by MouseDown: 1 to 4 are the top-left, top-right, bottom-right and
        /// bottom-left corners, 5 to 8 the top, right, bottom and left edges, and 9 moves the whole
        /// area.
        /// </summary>
        private int mode = -1;

        /// <summary>
        /// Set on press and cleared on release; while it is set, a further MouseDown doesn't pick a
        /// new mode.
        /// </summary>
        private bool isMouseDown = false;

        /// <summary>
        /// Set while MouseMove is working, so a call that finds it set returns without applying a
        /// delta.
        /// </summary>
        private bool isMouseEventRunning = false;

        /// <summary>
        /// Size in pixels of the handles and thickness of the frame; the constructor replaces this
        /// starting value with 7.
        /// </summary>
        private int ballSize = 25;

        /// <summary>
        /// The area being edited, in form client coordinates. It is loaded from the settings and
        /// written back only by btnOK_Click.
        /// </summary>
        private int original_X = -1;

        private int original_Y = -1;

        private int original_Width = -1;

        private int original_Height = -1;
        private Button btnOK;
        private Button btnCancel;
        private NumericUpDown nudX;
        private NumericUpDown nudY;
        private NumericUpDown nudWidth;
        private NumericUpDown nudHeight;
        /// <summary>
        /// True while code assigns the number boxes, so NumericUpDownChanged ignores those changes.
        /// Without it, setting nudX first would make the handler read the other three boxes, still
        /// holding old values, back into the fields.
        /// </summary>
        private bool isUpdatingValues = false; 
        private System.ComponentModel.IContainer components = null;
        #endregion

        public frmSelectArea()
        {
            InitializeComponent();
            Icon = Resources.keyboard_key;
            // Double buffering and painting only in WM_PAINT avoid flicker from the repaint on
            // every mouse move; ResizeRedraw repaints the whole form whenever its size changes.
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);           
            original_X = Settings.Default.fLeft;
            original_Y = Settings.Default.fTop;
            original_Width = Settings.Default.fWidth;
            original_Height = Settings.Default.fHeight;            
            ballSize = 7;
            int totalWidth = 0;
            int maxHeight = 0;
            // The form's width is the sum of every screen's working-area width, and its height the
            // sum of their heights; for example, two 1920x1040 work areas give 3840x2080.
            for (int i = 0; i < Screen.AllScreens.Length; i++)
            {
                totalWidth += Screen.AllScreens[i].WorkingArea.Width;
                maxHeight += Screen.AllScreens[i].WorkingArea.Height;
            }
            Width = totalWidth;
            Height = maxHeight;
            // OK and Cancel sit at the bottom right of the primary work area, 12 pixels above its
            // bottom. Cancel's right edge is 12 pixels in from the right, and OK ends 18 pixels
            // before Cancel starts (30 minus 12).
            int btnConfirmesWidth = btnOK.Width + btnCancel.Width + 30;
            btnOK.Top = Screen.PrimaryScreen.WorkingArea.Height - btnOK.Height - 12;
            btnCancel.Top = Screen.PrimaryScreen.WorkingArea.Height - btnCancel.Height - 12;
            btnOK.Left = Screen.PrimaryScreen.WorkingArea.Width - btnConfirmesWidth;
            btnCancel.Left = Screen.PrimaryScreen.WorkingArea.Width - btnCancel.Width - 12;
            // Filled under the guard so the saved values reach all four boxes unchanged.
            isUpdatingValues = true;
            nudX.Value = original_X;
            nudY.Value = original_Y;
            nudWidth.Value = original_Width;
            nudHeight.Value = original_Height;
            isUpdatingValues = false;
        }

        private void frmSelectArea_Resize(object sender, EventArgs e)
        {

        }

        #region OwnCode

        /// <summary>
        /// Rebuilds the hit rectangles from the current area, and must run after every change to
        /// the original_ fields so hit testing and painting match. Example: X=100, Y=50, Width=200,
        /// Height=100 with ballSize 7 gives tlGrip at (100,50), trGrip at (293,50), and tGrip at
        /// (107,50) spanning 186 pixels. tcGrip lands at X 197, because 7/2 is 3 in integer
        /// division.
        /// </summary>
        private void setRectangles()
        {
            tlGrip = new Rectangle(original_X, original_Y, this.ballSize, this.ballSize);
            trGrip = new Rectangle(original_X + original_Width - this.ballSize, original_Y, this.ballSize, this.ballSize);
            brGrip = new Rectangle(original_X + original_Width - this.ballSize, original_Y + original_Height - this.ballSize, this.ballSize, this.ballSize);
            blGrip = new Rectangle(original_X, original_Y + original_Height - this.ballSize, this.ballSize, this.ballSize);
            tGrip = new Rectangle(original_X + this.ballSize, original_Y, original_Width - 2 * this.ballSize, this.ballSize);
            rGrip = new Rectangle(original_X + original_Width - this.ballSize, original_Y + this.ballSize, this.ballSize, original_Height - 2 * this.ballSize);
            bGrip = new Rectangle(original_X + this.ballSize, original_Y + original_Height - this.ballSize, original_Width - 2 * this.ballSize, this.ballSize);
            lGrip = new Rectangle(original_X, original_Y + this.ballSize, this.ballSize, original_Height - 2 * this.ballSize);
            tcGrip = new Rectangle(original_X + original_Width / 2 - this.ballSize / 2, original_Y, this.ballSize, this.ballSize);
            rcGrip = new Rectangle(original_X + original_Width - this.ballSize, original_Y + original_Height / 2 - this.ballSize / 2, this.ballSize, this.ballSize);
            bcGrip = new Rectangle(original_X + original_Width / 2 - this.ballSize / 2, original_Y + original_Height - this.ballSize, this.ballSize, this.ballSize);
            lcGrip = new Rectangle(original_X, original_Y + original_Height / 2 - this.ballSize / 2, this.ballSize, this.ballSize);
        }

        /// <summary>
        /// Without the left button held, it only sets the cursor from the handle under the pointer
        /// (a hand anywhere else) and tracks the pointer. With the button held, it moves the edges
        /// chosen by mode by the movement since the last call. Example for mode 1 with dX=5 and
        /// dY=-3: Width drops by 5 and X rises by 5, Height rises by 3 and Y drops by 3, so the
        /// right and bottom edges stay put.
        /// </summary>
        private void frmSelectArea_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                if (isMouseEventRunning == true)
                {
                    return;
                }
                isMouseEventRunning = true;
                Cursor cur = null;
                if (Control.MouseButtons != MouseButtons.Left)
                {
                    Point mousePos = new Point(e.X, e.Y);
                    if (this.tlGrip.Contains(mousePos))
                        cur = Cursors.SizeNWSE;
                    else if (this.trGrip.Contains(mousePos))
                        cur = Cursors.SizeNESW;
                    else if (this.brGrip.Contains(mousePos))
                        cur = Cursors.SizeNWSE;
                    else if (this.blGrip.Contains(mousePos))
                        cur = Cursors.SizeNESW;
                    else if (this.tGrip.Contains(mousePos))
                        cur = Cursors.SizeNS;
                    else if (this.rGrip.Contains(mousePos))
                        cur = Cursors.SizeWE;
                    else if (this.bGrip.Contains(mousePos))
                        cur = Cursors.SizeNS;
                    else if (this.lGrip.Contains(mousePos))
                        cur = Cursors.SizeWE;
                    else
                        cur = Cursors.Hand;
                    this.Cursor = cur;
                    // Tracking the pointer while no button is held means the first drag step is
                    // measured from where the pointer was just before the press.
                    this.startX = mousePos.X;
                    this.startY = mousePos.Y;
                }
                else
                {
                    int dX = e.X - this.startX;
                    int dY = e.Y - this.startY;
                    Point mousePos = new Point(e.X, e.Y);
                    if (this.mode == 1)
                    {
                        original_Width -= dX;
                        original_X += dX;
                        original_Height -= dY;
                        original_Y += dY;
                    }
                    if (this.mode == 2)
                    {
                        original_Width += dX;
                        original_Height -= dY;
                        original_Y += dY;
                    }
                    if (this.mode == 3)
                    {
                        original_Width += dX;
                        original_Height += dY;
                    }
                    if (this.mode == 4)
                    {
                        original_Width -= dX;
                        original_X += dX;
                        original_Height += dY;
                    }
                    if (this.mode == 5)
                    {
                        original_Height -= dY;
                        original_Y += dY;
                    }
                    if (this.mode == 6)
                    {
                        original_Width += dX;
                    }
                    if (this.mode == 7)
                    {
                        original_Height += dY;
                    }
                    if (this.mode == 8)
                    {
                        original_Width -= dX;
                        original_X += dX;
                    }
                    if (this.mode == 9)
                    {
                        // Mode 9 shifts both corners by the same delta, so the size is unchanged.
                        original_X += dX;
                        original_Y += dY;
                    }
                    this.startX = mousePos.X;
                    this.startY = mousePos.Y;
                }
            }
            finally
            {
                // Runs on every call, including the early return. It clamps the four values to
                // zero or more before writing them to the boxes, since NumericUpDown throws when
                // Value is set below its Minimum, which defaults to 0. The guard stops the boxes'
                // ValueChanged handler from reading them back mid-update.
                isUpdatingValues = true;
                original_X = Math.Max(0, original_X);
                original_Y = Math.Max(0, original_Y);
                original_Width = Math.Max(0, original_Width);
                original_Height = Math.Max(0, original_Height);
                nudX.Value = original_X;
                nudY.Value = original_Y;
                nudWidth.Value = original_Width;
                nudHeight.Value = original_Height;
                isUpdatingValues = false;
                setRectangles();
                isMouseEventRunning = false;
                Invalidate();
            }

        }

        /// <summary>
        /// Clears to Olive so everything not drawn below is see-through. It then fills the area
        /// DarkGray and its inside Olive again, leaving a frame ballSize wide, and draws the corner
        /// and centre handles in red; the edge strips stay gray.
        /// </summary>
        private void frmSelectArea_Paint(object sender, PaintEventArgs e)
        {
            Font fGrip = new Font(this.Font.FontFamily, 15, GraphicsUnit.Pixel);
            string message = TranslateHelper.Translate("Move and Resize Disable Area and then press OK button");
            string messageX = "X : ";
            string messageY = " Y : ";
            string msgWidth = TranslateHelper.Translate("Width") + " : ";
            string msgHeight = TranslateHelper.Translate("Height") + " : ";
            string msgBounds = "X : " + original_X.ToString() + " Y : " + original_Y.ToString() + " " + TranslateHelper.Translate("Width") + " : " + original_Width.ToString() + " " +
                TranslateHelper.Translate("Height") + " : " + original_Height.ToString();
            SizeF textSizeMessage = e.Graphics.MeasureString(message, fGrip);
            SizeF textSizeBounds = e.Graphics.MeasureString(msgBounds, fGrip);
            SizeF textSizeX = e.Graphics.MeasureString(messageX, fGrip);
            int workAreaHeight = Screen.PrimaryScreen.WorkingArea.Height;
            SizeF textSizeY = e.Graphics.MeasureString(messageY, fGrip);
            SizeF textSizeWidth = e.Graphics.MeasureString(msgWidth, fGrip);
            SizeF textSizeHeight = e.Graphics.MeasureString(msgHeight, fGrip);
            e.Graphics.Clear(Color.Olive);
            e.Graphics.FillRectangle(Brushes.DarkGray, new Rectangle(original_X, original_Y, original_Width, original_Height));
            e.Graphics.FillRectangle(Brushes.Olive, new Rectangle(original_X + ballSize, original_Y + ballSize, original_Width - 2 * ballSize, original_Height - 2 * ballSize));
            e.Graphics.FillRectangle(Brushes.Red, this.tlGrip);
            e.Graphics.FillRectangle(Brushes.Red, this.trGrip);
            e.Graphics.FillRectangle(Brushes.Red, this.brGrip);
            e.Graphics.FillRectangle(Brushes.Red, this.blGrip);
            e.Graphics.FillRectangle(Brushes.Red, this.tcGrip);
            e.Graphics.FillRectangle(Brushes.Red, this.rcGrip);
            e.Graphics.FillRectangle(Brushes.Red, this.bcGrip);
            e.Graphics.FillRectangle(Brushes.Red, this.lcGrip);
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            e.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            StringFormat sf = new StringFormat();
            System.Drawing.Drawing2D.GraphicsPath gP = new System.Drawing.Drawing2D.GraphicsPath();
            // The prompt is built as a GraphicsPath with style 1 (Bold) at size 15. Its layout box
            // is the measured width plus 50, centred both ways on the area.
            gP.AddString(message, fGrip.FontFamily, 1, 15, new RectangleF(original_X + (original_Width / 2 - (textSizeMessage.Width + 50) / 2), original_Y + (original_Height / 2 - textSizeMessage.Height / 2), (textSizeMessage.Width + 50), textSizeMessage.Height), sf);
            // The 6-pixel yellow pen outlines the glyphs before the black fill, leaving a yellow
            // halo; round joins keep the thick outline from spiking at sharp glyph corners.
            Pen p = new Pen(Color.Yellow, 6);
            p.LineJoin = System.Drawing.Drawing2D.LineJoin.Round;
            e.Graphics.DrawPath(p, gP);
            SolidBrush b = new SolidBrush(Color.Black);
            e.Graphics.FillPath(b, gP);
            gP.Dispose();
            p.Dispose();
            b.Dispose();
            // xS is the gap added after each label's measured width before its box. btnMgs equals
            // the labels' 25-pixel offset, so each box's top lines up with its label's top.
            int xS = 20;
            int btnMgs = 25;
            System.Drawing.Drawing2D.GraphicsPath gPX = new System.Drawing.Drawing2D.GraphicsPath();
            gPX.AddString(messageX, fGrip.FontFamily, 1, 15, new RectangleF(25, workAreaHeight - textSizeX.Height - 25, textSizeX.Width + xS, textSizeX.Height), sf);
            Pen pThin = new Pen(Color.Yellow, 6);
            pThin.LineJoin = System.Drawing.Drawing2D.LineJoin.Round;
            e.Graphics.DrawPath(pThin, gPX);
            SolidBrush bThin = new SolidBrush(Color.Black);
            e.Graphics.FillPath(bThin, gPX);
            // The number boxes are repositioned on every paint, laid out left to right after their
            // labels along the bottom of the primary screen's work area, where the buttons are, since
            // the form's height spans all the screens. Each label's X comes from the previous box's
            // Right.
            nudX.Left = (int)(25 + textSizeX.Width + xS);
            nudX.Top = (int)(workAreaHeight - textSizeX.Height - btnMgs);
            System.Drawing.Drawing2D.GraphicsPath gPY = new System.Drawing.Drawing2D.GraphicsPath();
            gPY.AddString(messageY, fGrip.FontFamily, 1, 15, new RectangleF(nudX.Right, workAreaHeight - textSizeY.Height - 25, textSizeY.Width + xS, textSizeY.Height), sf);
            e.Graphics.DrawPath(pThin, gPY);
            e.Graphics.FillPath(bThin, gPY);
            nudY.Left = (int)(nudX.Right + textSizeY.Width + xS);
            nudY.Top = (int)(workAreaHeight - textSizeY.Height - btnMgs);
            System.Drawing.Drawing2D.GraphicsPath gPWidth = new System.Drawing.Drawing2D.GraphicsPath();
            gPWidth.AddString(msgWidth, fGrip.FontFamily, 1, 15, new RectangleF(nudY.Right, workAreaHeight - textSizeWidth.Height - 25, textSizeWidth.Width + xS, textSizeWidth.Height), sf);
            e.Graphics.DrawPath(pThin, gPWidth);
            e.Graphics.FillPath(bThin, gPWidth);
            nudWidth.Left = (int)(nudY.Right + textSizeWidth.Width + xS);
            nudWidth.Top = (int)(workAreaHeight - textSizeWidth.Height - btnMgs);
            System.Drawing.Drawing2D.GraphicsPath gPHeight = new System.Drawing.Drawing2D.GraphicsPath();
            gPHeight.AddString(msgHeight, fGrip.FontFamily, 1, 15, new RectangleF(nudWidth.Right, workAreaHeight - textSizeHeight.Height - 25, textSizeHeight.Width + xS, textSizeHeight.Height), sf);
            e.Graphics.DrawPath(pThin, gPHeight);
            e.Graphics.FillPath(bThin, gPHeight);
            nudHeight.Left = (int)(nudWidth.Right + textSizeHeight.Width + xS);
            nudHeight.Top = (int)(workAreaHeight - textSizeHeight.Height - btnMgs);
            // Paint runs on every Invalidate from mouse movement, so each GDI+ object created in
            // this handler is released here.
            gPX.Dispose();
            gPY.Dispose();
            gPWidth.Dispose();
            gPHeight.Dispose();
            pThin.Dispose();
            bThin.Dispose();
            sf.Dispose();
            fGrip.Dispose();
        }

        /// <summary>
        /// Corners are tested before edge strips, and any point outside those eight rectangles
        /// selects 9, which moves the area.
        /// </summary>
        private void frmSelectArea_MouseDown(object sender, MouseEventArgs e)
        {
            if (this.isMouseDown == false)
            {
                this.isMouseDown = true;
                Point mousePos = new Point(e.X, e.Y);
                if (this.tlGrip.Contains(mousePos))
                    this.mode = 1;
                else if (this.trGrip.Contains(mousePos))
                    this.mode = 2;
                else if (this.brGrip.Contains(mousePos))
                    this.mode = 3;
                else if (this.blGrip.Contains(mousePos))
                    this.mode = 4;
                else if (this.tGrip.Contains(mousePos))
                    this.mode = 5;
                else if (this.rGrip.Contains(mousePos))
                    this.mode = 6;
                else if (this.bGrip.Contains(mousePos))
                    this.mode = 7;
                else if (this.lGrip.Contains(mousePos))
                    this.mode = 8;
                else
                    this.mode = 9;
            }
        }

        /// <summary>
        /// Only isMouseDown is cleared; mode keeps its value, but MouseMove applies it only while
        /// the left button is held.
        /// </summary>
        private void frmSelectArea_MouseUp(object sender, MouseEventArgs e)
        {
            this.isMouseDown = false;
        }

        /// <summary>
        /// The constructor doesn't build the hit rectangles, so this first call gives the handles
        /// their positions before the form is shown.
        /// </summary>
        private void frmSelectArea_Load(object sender, EventArgs e)
        {
            setRectangles();
        }

        /// <summary>
        /// The edited area lives only in the fields, so closing here leaves the settings as they
        /// were.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Copies the area into Settings.Default; this method doesn't call Save.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            Settings.Default.fLeft = original_X;
            Settings.Default.fTop = original_Y;
            Settings.Default.fWidth = original_Width;
            Settings.Default.fHeight = original_Height;
            this.DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Shared ValueChanged handler of all four boxes. It reads every box, not just the sender,
        /// then rebuilds the handles and repaints. The int casts can't overflow upward, because
        /// each box's Maximum is int.MaxValue.
        /// </summary>
        private void NumericUpDownChanged(object sender, EventArgs e)
        {
            if (isUpdatingValues == true)
            {
                return;
            }
            original_X = (int)nudX.Value;
            original_Y = (int)nudY.Value;
            original_Width = (int)nudWidth.Value;
            original_Height = (int)nudHeight.Value;
            setRectangles();
            Invalidate();
        }
        #endregion 

        /// <summary>
        /// Releases the components container if one exists, then the form itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the buttons and number boxes, applies their localized layout from the form's
        /// resources, and wires every handler. BackColor and TransparencyKey are both Olive, the
        /// colour Paint clears to, so unpainted pixels are transparent, and the border is removed
        /// so only the overlay shows.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSelectArea));
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.nudX = new System.Windows.Forms.NumericUpDown();
            this.nudY = new System.Windows.Forms.NumericUpDown();
            this.nudWidth = new System.Windows.Forms.NumericUpDown();
            this.nudHeight = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.nudX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudHeight)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnCancel.Image = global::SimpleDisableKey.Properties.Resources.delete2;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // nudX
            // 
            resources.ApplyResources(this.nudX, "nudX");
            this.nudX.Maximum = int.MaxValue;
            this.nudX.Name = "nudX";
            this.nudX.ValueChanged += new System.EventHandler(this.NumericUpDownChanged);
            // 
            // nudY
            // 
            resources.ApplyResources(this.nudY, "nudY");
            this.nudY.Maximum = int.MaxValue;
            this.nudY.Name = "nudY";
            this.nudY.ValueChanged += new System.EventHandler(this.NumericUpDownChanged);
            // 
            // nudWidth
            // 
            resources.ApplyResources(this.nudWidth, "nudWidth");
            this.nudWidth.Maximum = int.MaxValue;
            this.nudWidth.Name = "nudWidth";
            this.nudWidth.ValueChanged += new System.EventHandler(this.NumericUpDownChanged);
            // 
            // nudHeight
            // 
            resources.ApplyResources(this.nudHeight, "nudHeight");
            this.nudHeight.Maximum = int.MaxValue;
            this.nudHeight.Name = "nudHeight";
            this.nudHeight.ValueChanged += new System.EventHandler(this.NumericUpDownChanged);
            // 
            // frmSelectArea
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Olive;
            this.Controls.Add(this.nudHeight);
            this.Controls.Add(this.nudWidth);
            this.Controls.Add(this.nudY);
            this.Controls.Add(this.nudX);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmSelectArea";
            this.TransparencyKey = System.Drawing.Color.Olive;
            this.Load += new System.EventHandler(this.frmSelectArea_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.frmSelectArea_Paint);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.frmSelectArea_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.frmSelectArea_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.frmSelectArea_MouseUp);
            this.Resize += new System.EventHandler(this.frmSelectArea_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.nudX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudHeight)).EndInit();
            this.ResumeLayout(false);
        }
    
    }
}
