/*
 * Handles the map surface's user interaction. On load it fits the control to its background image.
 * A right click opens the context menu, but only in design mode of a parent frmStatusMap. The two
 * menu items clear the background or pick a new one. A picked file first goes through
 * ImageCompression's size check and may need the user to confirm a large image; then the control
 * is resized and BackgroundChanged is raised. Clearing also raises BackgroundChanged but leaves
 * the control's size unchanged. Each handler logs exceptions through RILCommonDebug instead of
 * letting them escape.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Brarenix.Musketeer.Shared.ACEntities;
using RILShared = Brarenix.Musketeer.Shared.RILShared;

namespace Brarenix.Musketeer.Client
{
    /// <summary>
    /// This class holds all the Events of SmControl class
    /// </summary>
    partial class SmControl
    {
        #region Var Events

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            try
            {
                // Only a control that already has an image at load time is resized. Without one it
                // keeps its designed size, and the clear item keeps its designed visibility.
                if (this.BackgroundImage != null)
                {
                    this.Size = this.BackgroundImage.Size;
                    tsmiClearBackground.Visible = true;

                }                
            }
            catch (Exception ex)
            {
                RILShared.RILCommonDebug.ErrorLog(ex);
            }
        }

        /// <summary>
        /// when mouse click let the context menu show in the place where mouse was clicked
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            try
            {
                // The menu opens only when all three conditions hold. The is-check runs before the
                // cast, so a control hosted on another form never reaches the cast. e.X and e.Y
                // are client coordinates, so passing this places the menu at the pointer.
                if (e.Button == MouseButtons.Right
                    && ParentForm is frmStatusMap
                    && ((frmStatusMap)ParentForm).MapDesignMode)
                {
                    cmsStatusMap.Show(this, e.X, e.Y);
                }
            }
            catch (Exception ex)
            {
                RILShared.RILCommonDebug.ErrorLog(ex);
            }
        }

        /// <summary>
        /// Clear background of this control
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmiClearBackground_Click(object sender, EventArgs e)
        {
            try
            {
                // Subscribers are told after the image is removed. The control's Size is not
                // changed here, unlike when an image is set.
                this.BackgroundImage = null;
                if (BackgroundChanged != null)
                {
                    BackgroundChanged(this, new EventArgs());
                }
            }
            catch (Exception ex)
            {
                RILShared.RILCommonDebug.ErrorLog(ex);
            }
        }

        /// <summary>
        /// Set background of this control
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmiSetBackground_Click(object sender, EventArgs e)
        {
            try
            {
                bool isImageSet = false;
                // Cancelling or closing the dialog leaves the current background untouched and
                // raises no event.
                if (ofdSelectPicture.ShowDialog() !=
                    DialogResult.OK)//dialog result type as how the user clicked to exit the dialog
                {
                    return;
                }
                if (string.IsNullOrEmpty(ofdSelectPicture.FileName))//if the file name field is empty 
                {
                    return;
                }

                //fro all graphic files
                ofdSelectPicture.InitialDirectory = "c:\\";
                // The filter and initial directory are set after the dialog for this click has
                // closed, so they take effect the next time it opens.
                ofdSelectPicture.Filter = Shared.SharedResources.Resources.Strings.strAllGraphicsFiles + " |*.bmp;*.jpg;*.gif"  +
                                          "|" + Shared.SharedResources.Resources.Strings.strBitmapFiles + " (*.bmp)|*.bmp" +
                                          "|" + Shared.SharedResources.Resources.Strings.strJpegFiles + " (*.jpg)|*.jpg" +
                                          "|" + Shared.SharedResources.Resources.Strings.strAllFiles + "(*.*)|*.*";
                // FilterIndex counts from 1, so 2 selects the bitmap entry in the filter string
                // built above.
                ofdSelectPicture.FilterIndex = 2;//second filter will be the default one

                try
                {
                    Musketeer.Utilities.ICompressingImages imgCompressing = new Musketeer.Utilities.ImageCompression();

                    Boolean imageTooLarge = false;
                    // The helper returns an image and also reports a flag through ref. The
                    // branches below act on the combinations of a null or non-null image and a set
                    // or clear flag.
                    Image compressedImage = imgCompressing.RestrictImageSizeMaximum(ofdSelectPicture.FileName, ref imageTooLarge);

                    if (compressedImage != null && !imageTooLarge)
                    {
                        // The background is loaded from the selected file itself; compressedImage
                        // is only tested for null here.
                        this.BackgroundImage = new Bitmap(ofdSelectPicture.FileName);
                        isImageSet = true;
                    }
                    else if (compressedImage != null & imageTooLarge)
                    {
                        DialogResult userResult;
                        userResult = MessageBox.Show(Shared.SharedResources.Resources.ErrorMessagesStrings.strLoadedImageTooLarge,
                                        Shared.SharedResources.Resources.Strings.strWarning, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);

                         
                        // On OK the full image is used anyway and UserDecision is told true. On
                        // Cancel it is told false and the background stays as it was.
                        if (userResult == DialogResult.OK)
                        {
                            imgCompressing.UserDecision(true, ofdSelectPicture.FileName);
                            this.BackgroundImage = new Bitmap(ofdSelectPicture.FileName);
                            isImageSet = true;
                        }
                        else
                        {
                            imgCompressing.UserDecision(false, ofdSelectPicture.FileName);
                        }
                    }
                    else if (compressedImage == null && !imageTooLarge)
                    {
                        // Replace puts each sentence of the message on its own line. When the
                        // image is null and the flag is set, none of the three branches runs and
                        // no message appears.
                        MessageBox.Show(Shared.SharedResources.Resources.ErrorMessagesStrings.strFail_To_Compress_Image.Replace(". ", Environment.NewLine),
                                         Shared.SharedResources.Resources.Strings.strError, MessageBoxButtons.OK, MessageBoxIcon.Error);                       
                    }
                }
                catch (Exception exc)
                {
                    // A failure while loading is logged here. isImageSet then stays false, so the
                    // resize and the event below are skipped.
                    RILShared.RILCommonDebug.ErrorLog(exc);
                }
                
                
                // Only a background that was actually assigned resizes the control to the image
                // and notifies listeners, which matches what OnLoad does at start.
                if (isImageSet)
                {
                    ofdSelectPicture.RestoreDirectory = true;//last show the same path of recently upload
                    this.Size = this.BackgroundImage.Size;
                    if (BackgroundChanged != null)
                    {
                        BackgroundChanged(this, new EventArgs());
                    }
                }
            }
            catch (Exception ex)
            {
                RILShared.RILCommonDebug.ErrorLog(ex);
            }

        }

        #endregion

    }
}
