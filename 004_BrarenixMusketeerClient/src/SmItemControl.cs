/*
 * Places a movable, resizable, rotatable icon with a caption on a status map form. In the form's
 * map design mode, handlers on the image panel and label drag the item (switching to drag-and-drop
 * once the cursor leaves the parent), the red and grip boxes resize it, the green box rotates it,
 * and a context menu offers show-on-map, delete and font; each of these edits except rotation
 * reports to the form through HasChanges. Outside design mode, a double-click opens an alarm popup
 * or a type-specific view, and a right-click on a door item opens a door dialog. Alarms are held
 * by event ID, and each change calls the virtual ShowCurrentView, which subclasses override to
 * pick an image from imageList through ChangeImage.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;

namespace Brarenix.Musketeer.Client
{
    public class SmItemControl : UserControl
    {
        #region Constants

        /// <summary>
        /// Both bounds limit the resize outline preview and the size applied on mouse up.
        /// </summary>
        private const int minIconSize = 9;
        private const int maxIconSize = 100;

        #endregion

        #region Constructor

        /// <summary>
        /// Builds only the designer layout; imageList stays null and no id is issued, so AddImage
        /// needs the image-taking constructor.
        /// </summary>
        public SmItemControl()
        {
            InitializeComponent();
        }

        public SmItemControl(Image defimg) : this()
        {
            // The list must exist before AddImage stores the default image as index 0.
            imageList = new List<Image>();
            lock (objImageLock)
            {
                pnlImage.BackgroundImage = defimg;
                AddImage(defimg);
                iconImage = pnlImage.BackgroundImage;
                // initWidth starts as the default image's pixel width and stays the base side for
                // rotation sizing until ChangeSize replaces it.
                initWidth = iconImage.Size.Width;
            }

            // Post-increment of the shared static counter; deleting the newest item decrements it.
            id = idCounter++;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Caption under the icon, read and written straight through the label.
        /// </summary>
        public string Text
        {
            get { return lblDescription.Text; }
            set { lblDescription.Text = value; }
        }

        /// <summary>
        /// Raw sum of rotate-drag steps; it is never normalized, so it can pass 360 or go negative,
        /// and Rotate normalizes only its own copy.
        /// </summary>
        public int Angle { get; private set; }

        /// <summary>
        /// The panel is kept square, so its width is the side length.
        /// </summary>
        public int ImageSize
        {
            get { return pnlImage.Size.Width; }
        }

        /// <summary>
        /// Image currently selected from imageList, kept unrotated; ChangeImage and Rotate both
        /// rotate from it.
        /// </summary>
        private Image iconImage;

        /// <summary>
        /// Pointer position when a resize press starts; the outline preview adds the horizontal
        /// offset from it to the starting width.
        /// </summary>
        private Point startResizePoint;
        private Size startResizeSize;

        /// <summary>
        /// Press position of a move drag, in the coordinates of the control that raised the event.
        /// </summary>
        private Point startPoint;

        public Point MouseDownStartPoint
        {
            get { return startPoint; }
            set { startPoint = value; }
        }

        /// <summary>
        /// True while at least one alarm is held.
        /// </summary>
        public bool Alarm
        {
            get { return dctAlarms.Count > 0; }
        }

        private double initWidth;

        /// <summary>
        /// X plus Y of the previous rotate-drag event, reset to 0 on each rotate press.
        /// </summary>
        private int lastResize;
        /// <summary>
        /// Side length computed by the latest Rotate call.
        /// </summary>
        private int newSize;

        public StatusMapItemInfo Info;
        public int EntityID;
        /// <summary>
        /// Shared by every item: the next id to hand out.
        /// </summary>
        public static int idCounter;

        #endregion

        #region Event Handlers MouseMove, MouseUp, MouseDown, MouseDoubleClick

        /// <summary>
        /// Attached only from a design-mode left press until release or drag-out. Inside the
        /// parent's client area the outline follows the pointer, offset by the press point; once
        /// the cursor leaves, the handler detaches itself, hides the outline and starts a move
        /// drag-and-drop carrying this control.
        /// </summary>
        private void MouseMoveHandler(object sender, MouseEventArgs mouseEventArgs)
        {
            try
            {
                Point p = PointToScreen(new Point(mouseEventArgs.X, mouseEventArgs.Y));
                if (IsCursorOutside(p))
                {
                    ((Control) sender).MouseMove -= MouseMoveHandler;
                    Outline.Hide();
#pragma warning disable 612,618
                    DoDragDrop(this, DragDropEffects.Move);
#pragma warning restore 612,618
                }
                else
                    Outline.Move(PointToScreen(new Point(mouseEventArgs.X - startPoint.X - 1, mouseEventArgs.Y - startPoint.Y - 1)));
            }
            catch (Exception exception)
            {
                RILCommonDebug.ErrorLog(exception);
            }
        }

        private void MouseUpHandler(object sender, MouseEventArgs mouseEventArgs)
        {
            try
            {
                if (mouseEventArgs.Button == MouseButtons.Left && MapDesignMode)
                {
                    ((Control)sender).MouseMove -= MouseMoveHandler;
                    // Moves by the pointer offset from the press point; e.g. press at (5,5),
                    // release at (25,10) moves the item 20 right and 5 down.
                    Left += mouseEventArgs.X - startPoint.X;
                    Top += mouseEventArgs.Y - startPoint.Y;
                    HasChanges();
                    Outline.Hide();
                }
            }
            catch (Exception exception)
            {
                RILCommonDebug.ErrorLog(exception);
            }
        }


        private void MouseDownHandler(object sender, MouseEventArgs mouseEventArgs)
        {
            try
            {
                if (mouseEventArgs.Button == MouseButtons.Left && MapDesignMode)
                {
                    // The handler is removed before being added so a press never leaves two
                    // MouseMove handlers attached.
                    startPoint = new Point(mouseEventArgs.X, mouseEventArgs.Y);
                    // With startPoint just set the offset is zero, so the outline starts at this
                    // control's (-1,-1).
                    Outline.Show(PointToScreen(new Point(mouseEventArgs.X - startPoint.X - 1, mouseEventArgs.Y - startPoint.Y - 1)), Size);
                    ((Control)sender).MouseMove -= MouseMoveHandler;
                    ((Control)sender).MouseMove += MouseMoveHandler;
                }
            }
            catch (Exception exception)
            {
                RILCommonDebug.ErrorLog(exception);
            }
        }

        private void MouseDoubleClickHandler(object sender, MouseEventArgs e)
        {
            try
            {
                if(!MapDesignMode)
                {
                    // Only the first alarm enumerated is handled before returning, so
                    // type-specific views open only when no alarm is held; an alarm with handlers
                    // gets PopupMessage, otherwise AlarmPopup.
                    foreach (AlarmInfo alarm in dctAlarms.Values)
                    {
                        if(alarm.HandlersArray.Length > 0)
                            ((AlarmWrapper)alarm.PopupHandler).PopupMessage(alarm);
                        else
                            ((AlarmWrapper)alarm.PopupHandler).AlarmPopup(alarm);
                        return;
                    }

                    // An item matching none of these types does nothing on double-click.
                    if (this is SmItemReader)
                        ((SmItemReader)this).ShowAntipass();
                    else if(this is SmItemStatusMap)
                        ((SmItemStatusMap)this).ShowAntipass();
                    else if (this is SmItemCamera)
                    {
                        // Looks up the camera by the item's Info.EntityID and shows its live view
                        // modally.
                        frmSolidLiveView frm =
                            new frmSolidLiveView(
                                frmServerRequest.CameraViTraxs_GetCameraVallaFenById(((SmItemCamera) this).Info.EntityID));
                        frm.ShowDialog(this);
                    }
                    
                    
                }
            }
            catch (Exception exception)
            {
                RILCommonDebug.ErrorLog(exception);
            }
        }

        #endregion

        #region Mouse Move Extensions
        /// <summary>
        /// Outside design mode no key counts as input. In design mode each arrow key nudges the
        /// item one pixel before the base decides the return value.
        /// </summary>
        protected override bool IsInputKey(Keys keys)
        {
            if (!MapDesignMode)
                return false;

            switch(keys)
            {
                case Keys.Right:
                    Left++;
                    break;
                case Keys.Left:
                    Left--;
                    break;
                case Keys.Down:
                    Top++;
                    break;
                case Keys.Up:
                    Top--;
                    break;
            }

            return base.IsInputKey(keys);
        }

        private bool IsCursorOutside(Point location)
        {
            // The parent point is tested against the parent's whole client rectangle;
            // Rectangle.Contains excludes the right and bottom edges, so points there count as
            // outside.
            Rectangle bounds = new Rectangle(0, 0, Parent.Width, Parent.Height);
            return !bounds.Contains(Parent.PointToClient(location));
        }
        #endregion

        #region Event Handlers From the Designer

        private void pnlImage_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Right)
                {
                    // The menu appears in parent coordinates, 40 pixels below the item's top-left
                    // corner.
                    if (MapDesignMode)
                        cmsStatusMapItem.Show(Parent, Location.X, Location.Y + 40);
                    else
                    {
                        // Outside design mode only door items react, and the dialog opens only
                        // when the lookup returns a door with a positive ID.
                        if (this is SmItemDoor)
                        {
                            Brarenix.Musketeer.Client.frmDoorOpen frmDoorOpen = new Brarenix.Musketeer.Client.frmDoorOpen();
                            frmDoorOpen.Door = frmServerRequest.Doors_GetDoorById(((SmItemDoor) this).Info.EntityID);
                            if (frmDoorOpen.Door != null && frmDoorOpen.Door.ID > 0)
                            {
                                frmDoorOpen.ShowDialog(this);
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                RILCommonDebug.ErrorLog(exception);
            }
            
        }

        #endregion

        #region Event Handlers Menu Functions

        private void fontToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // ShowColor makes the dialog return a text color along with the font.
                FontDialog fontDialog = new FontDialog {ShowColor = true};
                if (fontDialog.ShowDialog() != DialogResult.Cancel)
                {
                    lblDescription.Font = fontDialog.Font;
                    lblDescription.ForeColor = fontDialog.Color;
                    HasChanges();
                    // Re-runs the load layout so the control widens and re-centres for the new
                    // caption size.
                    OnLoad(new EventArgs());
                }
            }
            catch (Exception exception)
            {
                RILCommonDebug.ErrorLog(exception);
            }
        }

        /// <summary>
        /// The parent must be an SmControl; otherwise the cast throws and is only logged.
        /// </summary>
        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                ((SmControl)Parent).RemoveSmItem(this);
                // Returns the id to the shared counter only when it was the most recently issued.
                if (id == idCounter - 1)
                    idCounter--;
                HasChanges();
            }
            catch (Exception exception)
            {
                RILCommonDebug.ErrorLog(exception);
            }
        }

        private void showOnMapToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Changes are reported only when the dialog closes with OK.
                frmShowOnMap f = new frmShowOnMap(this);
                if (f.ShowDialog() == DialogResult.OK)
                    HasChanges();
            }
            catch (Exception exception)
            {
                RILCommonDebug.ErrorLog(exception);
            }
        }

        

        /// <summary>
        /// Marks the map as edited; does nothing when the item is not on an frmStatusMap.
        /// </summary>
        private void HasChanges()
        {
            frmStatusMap statusMap = ParentForm as frmStatusMap;
            if(statusMap != null)
                statusMap.HasChanges();
        }

        #endregion

        #region Resize Event Handlers

        /// <summary>
        /// Shared by pbResize and pictureBoxResizeGrip.
        /// </summary>
        private void pbResize_MouseDown(object sender, MouseEventArgs mouseEventArgs)
        {
            try
            {
                if (mouseEventArgs.Button == MouseButtons.Left && MapDesignMode)
                {
                    startResizePoint = new Point(mouseEventArgs.X, mouseEventArgs.Y);
                    startResizeSize = Size;
                    // PointToScreen(Location) minus Location is the screen position of this
                    // control's own origin, so the outline starts one pixel up and left of the
                    // item at its current size.
                    Outline.Show(new Point(PointToScreen(Location).X - Location.X - 1, PointToScreen(Location).Y - Location.Y - 1), Size);
                    ((Control)sender).MouseMove -= pbResize_MouseMove;
                    ((Control)sender).MouseMove += pbResize_MouseMove;
                }
            }
            catch (Exception exception)
            {
                RILCommonDebug.ErrorLog(exception);
            }
        }

        private void pbResize_MouseUp(object sender, MouseEventArgs mouseEventArgs)
        {
            try
            {
                if (mouseEventArgs.Button == MouseButtons.Left && MapDesignMode)
                {
                    ((Control)sender).MouseMove -= pbResize_MouseMove;
                    // The smaller release coordinate, in the grip's own coordinates, is added to
                    // the side so the icon stays square; e.g. side 24 released at (10,6) gives 30,
                    // then clamped to 9..100.
                    int diff = Math.Min(mouseEventArgs.X, mouseEventArgs.Y);
                    int newWidth;
                    lock (objImageLock)
                    {
                        newWidth = Math.Max(Math.Min(pnlImage.Size.Width + diff, maxIconSize), minIconSize);
                    }
                    ChangeSize(newWidth);
                    Outline.Hide();
                }
            }
            catch (Exception exception)
            {
                RILCommonDebug.ErrorLog(exception);
            }
        }

        private void pbResize_MouseMove(object sender, MouseEventArgs mouseEventArgs)
        {
            try
            {
                // The preview uses only horizontal movement and is skipped once the side would
                // reach 9 or 100, leaving the outline at its last in-range size.
                if (mouseEventArgs.Button == MouseButtons.Left && MapDesignMode
                    && startResizeSize.Width + mouseEventArgs.X - startResizePoint.X < maxIconSize
                    && startResizeSize.Width + mouseEventArgs.X - startResizePoint.X > minIconSize)
                {
                    Outline.Resize(new Size(startResizeSize.Width + mouseEventArgs.X - startResizePoint.X, startResizeSize.Width + mouseEventArgs.X - startResizePoint.X));
                }
            }
            catch (Exception exception)
            {
                RILCommonDebug.ErrorLog(exception);
            }
        }

        #endregion

        #region Rotation Event Handlers

        private void pbRotate_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Left && MapDesignMode)
                {
                    ((Control)sender).MouseMove += pbRotate_MouseMove;
                    startResizePoint = new Point(e.X, e.Y);
                    // Zeroing the baseline makes the first move count its full X plus Y.
                    lastResize = 0;
                }
            }
            catch (Exception exception)
            {
                RILCommonDebug.ErrorLog(exception);
            }
        }

        private void pbRotate_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Left && MapDesignMode)
                {
                    ((Control)sender).MouseMove -= pbRotate_MouseMove;
                }
            }
            catch (Exception exception)
            {
                RILCommonDebug.ErrorLog(exception);
            }
        }

        private void pbRotate_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Left && MapDesignMode)
                {
                    // Converts the change in X plus Y into degrees scaled by iconImage width over
                    // initWidth; e.g. a first move to (3,4) with both widths 24 adds 7 degrees,
                    // fractions truncated toward zero.
                    double diff = e.Y + e.X - lastResize;
                    diff = diff * iconImage.Size.Width / initWidth;
                    lastResize = e.Y + e.X;
                    Angle += (int)diff;
                    Rotate(Angle);
                }
            }
            catch (Exception exception)
            {
                RILCommonDebug.ErrorLog(exception);
            }
        }
        #endregion

        #region Public Functions

        public List<Image> imageList;
        public int id;

        /// <summary>
        /// Keyed by event ID, so a second alarm with the same ID is ignored.
        /// </summary>
        protected Dictionary<int, AlarmInfo> dctAlarms = new Dictionary<int, AlarmInfo>();

        /// <summary>
        /// Taken while imageList entries, iconImage or the panel's size and image change.
        /// </summary>
        public readonly object objImageLock = new object();

        public void AddAlarm(AlarmInfo alarm)
        {
            try
            {
                // Redraws only when the alarm is new.
                if (!dctAlarms.ContainsKey(alarm.EventInfo.ID))
                {
                    dctAlarms.Add(alarm.EventInfo.ID, alarm);
                    ShowCurrentView();
                }
            }
            catch (Exception exception)
            {
                RILCommonDebug.ErrorLog(exception);
            }
        }

        /// <summary>
        /// Returns true only when an alarm with that event ID was removed; false when it is absent
        /// or the removal or redraw throws.
        /// </summary>
        public bool RemoveAlarm(AlarmInfo alarm)
        {
            try
            {
                if (dctAlarms.ContainsKey(alarm.EventInfo.ID))
                {
                    dctAlarms.Remove(alarm.EventInfo.ID);
                    ShowCurrentView();
                    return true;
                }
            }
            catch (Exception exception)
            {
                RILCommonDebug.ErrorLog(exception);
            }

            return false;
        }

        /// <summary>
        /// Called after each alarm or state change; the base draws nothing, and subclasses choose
        /// an image here.
        /// </summary>
        protected virtual void ShowCurrentView()
        {

        }

        public virtual void ClearView()
        {
            try
            {
                dctAlarms.Clear();
                ShowCurrentView();
            }
            catch (Exception exception)
            {
                RILCommonDebug.ErrorLog(exception);
            }
        }

        
        #endregion

        #region Protected Functions

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            try
            {
                // Widens the control to the caption when the caption is at least as wide.
                if (lblDescription.Width >= Width)
                    Width = lblDescription.Width;

                // The grips are placed from the size before the recalculation below.
                pbResize.Location = new Point(Size.Width - 3, Size.Height - 3);
                pbRotate.Location = new Point(Size.Width - 7, Size.Height - 7);

                lock (objImageLock)
                {
                    // Width is the wider of icon and caption; height is the icon side plus caption
                    // height, the icon being square.
                    Size = new Size(Math.Max(pnlImage.Size.Width, lblDescription.Size.Width),
                       pnlImage.Size.Width + lblDescription.Size.Height);

                    // Shifting right by one halves the spare width to centre the caption; e.g.
                    // width 60 and caption 40 give x 10.
                    lblDescription.Location = new Point((Width - lblDescription.Size.Width) >> 1, pnlImage.Location.Y + pnlImage.Size.Height);
                }
            }
            catch (Exception exception)
            {
                RILCommonDebug.ErrorLog(exception);
            }
        }

        protected void AddImage(Image defimg)
        {
            // Stores a Clone, so the list does not share the caller's image object.
            imageList.Add((Image)defimg.Clone());
        }

        public void ChangeImage(int imageNumber)
        {
            try
            {
                lock (objImageLock)
                {
                    // Indexes at or past the end are ignored; a negative index throws inside the
                    // try and is only logged.
                    if (imageNumber < imageList.Count)
                    {
                        iconImage = imageList[imageNumber];

                        // Applies the current Angle so a swapped image keeps the item's rotation.
                        pnlImage.BackgroundImage = iconImage.RotateImage(Angle);

                        // Refresh is posted to the panel's thread when called from another thread.
                        if (pnlImage.InvokeRequired)
                            pnlImage.BeginInvoke(new VoidDelegate(pnlImage.Refresh));
                        else
                            pnlImage.Refresh();
                    }
                }
            }
            catch (Exception exception)
            {
                RILCommonDebug.ErrorLog(exception);
            }
        }

        public void Rotate(int angle)
        {
            try
            {
                #region Normalize Angle

                // Only the local copy is normalized: values over 360 reduce modulo 360 and
                // negatives rise by 360 until non-negative; 360 stays 360 and sizes like 0.
                if (angle > 360)
                    angle %= 360;

                while (angle < 0)
                    angle += 360;

                #endregion

                #region Calc Image Location and Size

                // Only the angle within its quarter turn affects size; 0 and 90 give c = 0 and
                // newSize = initWidth. At 45 degrees with initWidth 24: b ≈ 16.97, a ≈ 12.99, c ≈
                // 4.97, newSize = (int)(24 + 9.93) = 33.
                int orto = angle % 90;
                double rad = orto * Math.PI / 180;
                double b = initWidth / Math.Sqrt(2.0);
                double teta = rad / 2;
                double a = b * 2 * Math.Abs(Math.Sin(teta));
                double c = a * Math.Abs(Math.Sin(0.785 - teta));

                newSize = (int)(initWidth + c * 2);

                #endregion

                #region Transform

                // Sizes derive from the fixed initWidth, so repeated rotations do not accumulate
                // growth.
                Size = new Size(Math.Max(newSize, lblDescription.Size.Width),
                    newSize + lblDescription.Size.Height);

                lock (objImageLock)
                {
                    lblDescription.Location = new Point((Width - lblDescription.Size.Width) >> 1,
                        pnlImage.Location.Y + newSize);

                    pnlImage.Size = new Size(newSize, newSize);

                    // Rotates the unrotated iconImage, not the panel's current image.
                    pnlImage.BackgroundImage = iconImage.RotateImage(angle);
                }

                #endregion
            }
            catch (Exception exception)
            {
                RILCommonDebug.ErrorLog(exception);
            }
        }

        public void ChangeSize(int iconSize)
        {
            try
            {
                lock (objImageLock)
                {
                    pnlImage.Size = new Size(iconSize, iconSize);

                    //the control should be at least the same size as the text 
                    Size = new Size(Math.Max(pnlImage.Size.Width, lblDescription.Size.Width),
                        pnlImage.Size.Width + lblDescription.Size.Height);

                    lblDescription.Location = new Point((Width - lblDescription.Size.Width) >> 1,
                        pnlImage.Location.Y + pnlImage.Size.Height);

                    // The new side becomes the base that later Rotate calls size from and rotate
                    // drags scale against.
                    initWidth = pnlImage.Width;
                }
            }
            catch (Exception exception)
            {
                RILCommonDebug.ErrorLog(exception);
            }
        }

        #endregion

        private bool MapDesignMode
        {
            // True only on an frmStatusMap whose MapDesignMode is set; the move, resize, rotate,
            // key and right-click handlers check it.
            get { return ParentForm is frmStatusMap && ((frmStatusMap) ParentForm).MapDesignMode; }
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes designer components such as the context menu, then the base control.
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
        /// The image panel and label both carry the move handlers; pbResize and
        /// pictureBoxResizeGrip share the resize handlers; only pbRotate carries the rotate
        /// handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SmItemControl));
            this.lblDescription = new System.Windows.Forms.Label();
            this.pbRotate = new System.Windows.Forms.PictureBox();
            this.pbResize = new System.Windows.Forms.PictureBox();
            this.pnlImage = new System.Windows.Forms.Panel();
            this.pictureBoxResizeGrip = new System.Windows.Forms.PictureBox();
            this.cmsStatusMapItem = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.showOnMapToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fontToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.pbRotate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbResize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxResizeGrip)).BeginInit();
            this.cmsStatusMapItem.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblDescription
            // 
            resources.ApplyResources(this.lblDescription, "lblDescription");
            this.lblDescription.BackColor = System.Drawing.Color.Transparent;
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.MouseMove += new System.Windows.Forms.MouseEventHandler(this.MouseMoveHandler);
            this.lblDescription.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MouseDownHandler);
            this.lblDescription.MouseUp += new System.Windows.Forms.MouseEventHandler(this.MouseUpHandler);
            // 
            // pbRotate
            // 
            resources.ApplyResources(this.pbRotate, "pbRotate");
            this.pbRotate.BackColor = System.Drawing.Color.Green;
            this.pbRotate.Cursor = System.Windows.Forms.Cursors.SizeNS;
            this.pbRotate.InitialImage = null;
            this.pbRotate.Name = "pbRotate";
            this.pbRotate.TabStop = false;
            this.pbRotate.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbRotate_MouseDown);
            this.pbRotate.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pbRotate_MouseUp);
            // 
            // pbResize
            // 
            resources.ApplyResources(this.pbResize, "pbResize");
            this.pbResize.BackColor = System.Drawing.Color.Red;
            this.pbResize.Cursor = System.Windows.Forms.Cursors.SizeNWSE;
            this.pbResize.InitialImage = null;
            this.pbResize.Name = "pbResize";
            this.pbResize.TabStop = false;
            this.pbResize.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbResize_MouseDown);
            this.pbResize.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pbResize_MouseUp);
            // 
            // pnlImage
            // 
            resources.ApplyResources(this.pnlImage, "pnlImage");
            this.pnlImage.Name = "pnlImage";
            this.pnlImage.MouseMove += new System.Windows.Forms.MouseEventHandler(this.MouseMoveHandler);
            this.pnlImage.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.MouseDoubleClickHandler);
            this.pnlImage.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnlImage_MouseClick);
            this.pnlImage.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MouseDownHandler);
            this.pnlImage.MouseUp += new System.Windows.Forms.MouseEventHandler(this.MouseUpHandler);
            // 
            // pictureBoxResizeGrip
            // 
            resources.ApplyResources(this.pictureBoxResizeGrip, "pictureBoxResizeGrip");
            this.pictureBoxResizeGrip.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxResizeGrip.Cursor = System.Windows.Forms.Cursors.SizeNWSE;
            this.pictureBoxResizeGrip.InitialImage = null;
            this.pictureBoxResizeGrip.Name = "pictureBoxResizeGrip";
            this.pictureBoxResizeGrip.TabStop = false;
            this.pictureBoxResizeGrip.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbResize_MouseDown);
            this.pictureBoxResizeGrip.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pbResize_MouseUp);
            // 
            // cmsStatusMapItem
            // 
            this.cmsStatusMapItem.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showOnMapToolStripMenuItem,
            this.deleteToolStripMenuItem,
            this.fontToolStripMenuItem});
            this.cmsStatusMapItem.Name = "cmsStatusMapItem";
            this.cmsStatusMapItem.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.cmsStatusMapItem.ShowImageMargin = false;
            this.cmsStatusMapItem.ShowItemToolTips = false;
            resources.ApplyResources(this.cmsStatusMapItem, "cmsStatusMapItem");
            // 
            // showOnMapToolStripMenuItem
            // 
            this.showOnMapToolStripMenuItem.Name = "showOnMapToolStripMenuItem";
            resources.ApplyResources(this.showOnMapToolStripMenuItem, "showOnMapToolStripMenuItem");
            this.showOnMapToolStripMenuItem.Click += new System.EventHandler(this.showOnMapToolStripMenuItem_Click);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            resources.ApplyResources(this.deleteToolStripMenuItem, "deleteToolStripMenuItem");
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // fontToolStripMenuItem
            // 
            this.fontToolStripMenuItem.Name = "fontToolStripMenuItem";
            resources.ApplyResources(this.fontToolStripMenuItem, "fontToolStripMenuItem");
            this.fontToolStripMenuItem.Click += new System.EventHandler(this.fontToolStripMenuItem_Click);
            // 
            // SmItemControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.pbRotate);
            this.Controls.Add(this.pbResize);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.pnlImage);
            this.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Name = "SmItemControl";
            this.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.MouseDoubleClickHandler);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MouseDownHandler);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.MouseUpHandler);
            ((System.ComponentModel.ISupportInitialize)(this.pbRotate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbResize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxResizeGrip)).EndInit();
            this.cmsStatusMapItem.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Second resize handle wired to the same handlers as pbResize.
        /// </summary>
        private System.Windows.Forms.PictureBox pictureBoxResizeGrip;
        private System.Windows.Forms.PictureBox pbResize;
        private System.Windows.Forms.PictureBox pbRotate;
        public System.Windows.Forms.Label lblDescription;
        public System.Windows.Forms.Panel pnlImage;
        private System.Windows.Forms.ContextMenuStrip cmsStatusMapItem;
        private System.Windows.Forms.ToolStripMenuItem showOnMapToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fontToolStripMenuItem;
    }
}
