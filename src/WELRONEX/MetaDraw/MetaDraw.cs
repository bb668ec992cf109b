/*
 * A Windows Forms control that hands its window messages, key input, window-handle lifecycle and a
 * large set of properties and methods to the CMDrawWrapper instance in m_pMDraw, through static
 * calls on Module1. Every member first checks m_pMDraw for null. When it is null, the member does
 * nothing, returns a fixed fallback value or falls back to base Control behaviour. Picture-valued
 * properties may keep the assigned MDPicture in a field while DesignMode is true, and otherwise
 * pass it to LoadPicture. Callbacks that arrive through IEventSink are raised again as .NET
 * events, whose handler lists live in private delegate fields.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;

namespace WELRONEX.MetaDraw
{
    [LicenseProvider(typeof(MetaDrawLicenseProvider))] 
    public partial class MetaDraw : Control, IEventSink, ISupportInitialize
    {
        /// <summary>
        /// Picture assigned to the Picture property at design time, kept only for non-metafile
        /// types. While it is set, the Picture getter returns it instead of wrapping the engine's
        /// current picture.
        /// </summary>
        private MDPicture m_pPicMain = null;
        /// <summary>
        /// PictureImage value assigned at design time. Both the PictureImage getter and
        /// ShouldSerializePictureImage check it before they look at the engine's hPicImage.
        /// </summary>
        private MDPicture m_pPicImage = null;
        /// <summary>
        /// Last value assigned to BackPicture while DesignMode was true. That setter loads the
        /// picture as well as storing it here.
        /// </summary>
        private MDPicture m_pPicBack = null;
        /// <summary>
        /// Last value assigned to FillPattern while DesignMode was true. At design time that setter
        /// stores the pattern here instead of loading it.
        /// </summary>
        private MDPicture m_pPicPattern = null;
        /// <summary>
        /// Last value assigned to MouseCursor while DesignMode was true, stored instead of being
        /// loaded.
        /// </summary>
        private MDPicture m_pPicCursor = null;
        /// <summary>
        /// Border style held by the control itself, so the value is known even when m_pMDraw is
        /// null or no window exists yet. OnHandleCreated assigns it again to push it onto the new
        /// window.
        /// </summary>
        private BorderStyle m_mBorderStyle;
        /// <summary>
        /// Engine instance behind the control. Every member tests it for null before use, so with a
        /// null value the control falls back to base behaviour or to default results.
        /// </summary>
        private CMDrawWrapper m_pMDraw;

        #region Control Events

        /// <summary>
        /// Offers each message to three Module1 checks in turn: sw, su and sv. The message goes to
        /// base.WndProc only when all three return false or when there is no engine. The else-if
        /// chain stops at the first check that returns true, so the later checks are not called for
        /// that message.
        /// </summary>
        protected override void WndProc(ref Message msg)
        {
            if (m_pMDraw != null)
            {
                int msgInt = msg.Msg;
                // The word parameters are split below. A (UInt16) cast keeps the low 16 bits and
                // wprm >> 16 gives the high 16 bits, so a wParam of 0x00050003 reaches su as 3 and
                // 5.
                int wprm = msg.WParam.ToInt32();
                int lprm = msg.LParam.ToInt32();

                // Only the low word of lParam is passed here. When this check returns true, the
                // message gets a Result of 1 and base.WndProc is skipped.
                if (Module1.sw(m_pMDraw, msgInt, (UInt16)lprm))
                {
                    msg.Result = new IntPtr(1);
                }
                else if (Module1.su(m_pMDraw, msgInt, (UInt16)wprm, (UInt16)(wprm >> 16)))
                {
                }
                else if (Module1.sv(m_pMDraw, msgInt, (UInt32)wprm))
                {
                }
                else
                {
                    // Reached only when none of the three checks took the message. The su and sv
                    // branches above are empty, so a true result there consumes the message with
                    // Result left as it was and no default processing.
                    base.WndProc(ref msg);
                }
            }
            else
            {
                // Without an engine the control handles every message exactly as a plain Control
                // would.
                base.WndProc(ref msg);
            }
        }
        /// <summary>
        /// Left empty, so WinForms never fills the client area with a background colour before
        /// painting. BackColor in this class is read from and written to the engine, not used for
        /// the window background.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }
        /// <summary>
        /// Runs base first so that Handle is valid. It then gives the engine the window handle,
        /// reapplies BorderStyle and passes this to Module1.tj. OnHandleDestroyed makes its engine
        /// calls before base, the reverse of the order here.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (m_pMDraw != null)
            {
                // Handle is narrowed with ToInt32 because Module1.ti takes an Int32.
                Int32 winHandle = Handle.ToInt32();
                Module1.ti(m_pMDraw, winHandle);
                // Assigning the stored field back through the property runs its setter, which
                // rewrites GWL_STYLE and GWL_EXSTYLE on the window named by m_pMDraw.hWnd. A
                // border style chosen before the window existed reaches the window here.
                BorderStyle = m_mBorderStyle;
                Module1.tj(m_pMDraw, this);
            }
        }
        /// <summary>
        /// Makes its engine calls before base.OnHandleDestroyed, while the window still exists. It
        /// passes null to Module1.tj in place of the this reference given in OnHandleCreated.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            if (m_pMDraw != null)
            {
                Module1.ahv(m_pMDraw);
                Module1.tj(m_pMDraw, null);
            }
            base.OnHandleDestroyed(e);
        }
        /// <summary>
        /// OnResize and OnSizeChanged both call Module1.ahy after their base handler, so one change
        /// of size may reach the engine through each of them.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (m_pMDraw != null)
            {
                Module1.ahy(m_pMDraw);
            }
        }
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            if (m_pMDraw != null)
            {
                Module1.ahy(m_pMDraw);
            }
        }
        /// <summary>
        /// The engine is told after base.OnGotFocus, so GotFocus subscribers run before
        /// Module1.ahx.
        /// </summary>
        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            if (m_pMDraw != null)
            {
                Module1.ahx(m_pMDraw);
            }
        }
        /// <summary>
        /// Empty and without a call to base, so subscribers to CursorChanged are not notified from
        /// here. MousePointer and MouseCursor are the members that pass cursor settings to the
        /// engine.
        /// </summary>
        protected override void OnCursorChanged(EventArgs e)
        {
        }
        /// <summary>
        /// The engine sees the key before KeyDown subscribers do. e.Modifiers is passed as raw Keys
        /// bits: Ctrl+Up arrives as key value 38 with modifiers 0x20000, Shift adds 0x10000 and Alt
        /// adds 0x40000.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (m_pMDraw != null)
                Module1.ahl(m_pMDraw, (UInt32)e.KeyValue, 1, (UInt32)e.Modifiers);
            base.OnKeyDown(e);
        }
        /// <summary>
        /// Mirrors OnKeyDown through Module1.ahk, with the same key value and modifier encoding,
        /// before KeyUp subscribers run.
        /// </summary>
        protected override void OnKeyUp(KeyEventArgs e)
        {
            if (m_pMDraw != null)
                Module1.ahk(m_pMDraw, (UInt32)e.KeyValue, 1, (UInt32)e.Modifiers);
            base.OnKeyUp(e);
        }
        /// <summary>
        /// KeyPressEventArgs carries only the character, so the fourth argument comes from
        /// Module1.GetMouseKeysState at the time of the call and not from the event.
        /// </summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (m_pMDraw != null)
                Module1.ahj(m_pMDraw, e.KeyChar, 1, Module1.GetMouseKeysState());
            base.OnKeyPress(e);
        }
        #endregion

        #region ISupportInitialize Members

        /// <summary>
        /// Nothing is prepared here; the only initialization step shown runs in EndInit.
        /// </summary>
        public virtual void BeginInit()
        {
        }

        /// <summary>
        /// Runs after designer-generated code has set the properties. Module1.abr is called only
        /// when m_pMDraw.bDesign is zero, so it is skipped when bDesign is non-zero and whenever
        /// there is no engine.
        /// </summary>
        public virtual void EndInit()
        {
            if (m_pMDraw != null)
            {
                if (m_pMDraw.bDesign == 0)
                    Module1.abr(m_pMDraw);
            }
        }

        #endregion

        /// <summary>
        /// Catches the four arrow keys before WinForms can treat them as navigation keys that move
        /// focus to another control. Returning true marks the message as processed, so it is not
        /// dispatched the usual way; instead it is sent again straight to the window.
        /// </summary>
        public override bool PreProcessMessage(ref Message msg)
        {
            if (m_pMDraw != null)
            {
                uint msgId = (uint)msg.Msg;
                // Only WM_KEYDOWN and WM_KEYUP are inspected; character and system-key messages
                // always go to base.
                if (msgId == WindowsMessage.WM_KEYDOWN || msgId == WindowsMessage.WM_KEYUP)
                {
                    uint wprm = (uint)msg.WParam.ToInt32();
                    // For these messages wParam holds the virtual-key code. Any key other than the
                    // four arrows drops out of the switch to base.PreProcessMessage.
                    switch (wprm)
                    {
                        case (uint)VKKeys.VK_UP:
                        case (uint)VKKeys.VK_DOWN:
                        case (uint)VKKeys.VK_LEFT:
                        case (uint)VKKeys.VK_RIGHT:
                            IntPtr hwnd = msg.HWnd;
                            int lprm = msg.LParam.ToInt32();
                            // SendMessageW delivers the same message and parameters synchronously
                            // to the same window. The message therefore reaches WndProc and its
                            // Module1 checks without passing through PreProcessMessage again.
                            Module1.SendMessageW(hwnd.ToInt32(), msgId, wprm, lprm);
                            return true;
                    } // switch
                }
            }
            return base.PreProcessMessage(ref msg);
        }

        #region Properties

        /// <summary>
        /// The field is updated even without an engine. The window bits are derived from the value:
        /// FixedSingle sets WS_BORDER and clears WS_EX_CLIENTEDGE, Fixed3D does the reverse, and
        /// None or any other value clears both.
        /// </summary>
        [Category("Appearance"), Description("Determines control's window border style")]
        [DefaultValue(typeof(BorderStyle), "Fixed3D"), MDSerializable]
        public BorderStyle BorderStyle
        {
            get
            {
                return m_mBorderStyle;
            }
            set
            {
                m_mBorderStyle = value;
                if (m_pMDraw != null)
                {
                    Int32 winHandle = m_pMDraw.hWnd;
                    // Both style words are read first, so only the two border bits change and
                    // every other style bit is written back unchanged.
                    UInt32 lStyle = (UInt32)Module1.GetWindowLongW(winHandle, WindowsStyle.GWL_STYLE);
                    UInt32 lExStyle = (UInt32)Module1.GetWindowLongW(winHandle, WindowsStyle.GWL_EXSTYLE);

                    switch (value)
                    {
                        case BorderStyle.FixedSingle:
                            lStyle |= WindowsStyle.WS_BORDER; lExStyle &= ~WindowsStyle.WS_EX_CLIENTEDGE;
                            break;
                        case BorderStyle.Fixed3D:
                            lStyle &= ~WindowsStyle.WS_BORDER; lExStyle |= WindowsStyle.WS_EX_CLIENTEDGE;
                            break;
                        default:
                            lStyle &= ~WindowsStyle.WS_BORDER; lExStyle &= ~WindowsStyle.WS_EX_CLIENTEDGE;
                            break;
                    } // switch 

                    // Windows caches frame information, so the new bits only show after
                    // SetWindowPos with SWP_FRAMECHANGED. The other flags leave size, position, Z
                    // order and activation alone, which is why every coordinate passed is zero.
                    Module1.SetWindowLongW(winHandle, WindowsStyle.GWL_STYLE, (Int32)lStyle);
                    Module1.SetWindowLongW(winHandle, WindowsStyle.GWL_EXSTYLE, (Int32)lExStyle);
                    Module1.SetWindowPos(winHandle, 0, 0, 0, 0, 0,
                        Module1.SWP_NOSIZE | Module1.SWP_NOMOVE | Module1.SWP_NOZORDER | Module1.SWP_NOACTIVATE | Module1.SWP_FRAMECHANGED | Module1.SWP_NOCOPYBITS);
                }
            }
        }
        /// <summary>
        /// Hidden from the designer and never serialized, so it holds only run-time state. The
        /// getter reports true when bNoRepaint is zero. The setter passes 1 for true and 0 for
        /// false to Module1.agb. Without an engine it reads false.
        /// </summary>
        [Category("Appearance"), Description("Determines whether or not to repaint picture after any changes")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public bool Redraw
        {
            get
            {
                if (m_pMDraw != null)
                    return (m_pMDraw.bNoRepaint == 0);
                else
                    return false;
            }
            set
            {
                if (m_pMDraw != null)
                    Module1.agb(m_pMDraw, (value) ? 1 : 0);
            }
        }
        /// <summary>
        /// Stores the enum's integer value straight into mRepaint, with no range check and no
        /// repaint command. Without an engine the getter answers Normal, while DefaultValue names
        /// Buffered.
        /// </summary>
        [Category("Appearance"), Description("Determines the painting method for the picture")]
        [DefaultValue(typeof(RepaintType), "Buffered"), MDSerializable]
        public RepaintType Repaint
        {
            get
            {
                if (m_pMDraw != null)
                    return (RepaintType)m_pMDraw.mRepaint;
                else
                    return RepaintType.Normal;
            }
            set
            {
                if (m_pMDraw != null)
                    m_pMDraw.mRepaint = (int)value;
            }
        }
        /// <summary>
        /// Unlike Repaint, setting this also sends CVCOMMAND_REPAINT through Module1.ahd with a
        /// zero argument, so each change is followed by a repaint command.
        /// </summary>
        [Category("Appearance"), Description("Determines which part of the picture will be re-painted.")]
        [DefaultValue(typeof(OpenDrawStyle), "Full"), MDSerializable]
        public OpenDrawStyle OpenDraw
        {
            get
            {
                if (m_pMDraw != null)
                    return (OpenDrawStyle)m_pMDraw.mOpenDraw;
                else
                    return OpenDrawStyle.Full;
            }
            set
            {
                if (m_pMDraw != null)
                {
                    m_pMDraw.mOpenDraw = (int)value;
                    Module1.ahd(m_pMDraw, CVCommand.CVCOMMAND_REPAINT, 0);
                }
            }
        }

        /// <summary>
        /// The setter stores 1 or 0 in bInvisible and then sends CVCOMMAND_REPAINT. OpenDraw,
        /// PictureOptions, EditFlags, ScrollBars and most grid properties follow the same pattern.
        /// </summary>
        [Category("Appearance"), Description("Determines whether to show invisible objects")]
        [DefaultValue(false), MDSerializable]
        public bool ShowInvisible
        {
            // Returns false both when there is no engine and when bInvisible is zero.
            get
            {
                return (m_pMDraw != null) ? (m_pMDraw.bInvisible != 0) : false;
            }
            set
            {
                if (m_pMDraw != null)
                {
                    m_pMDraw.bInvisible = (value) ? 1 : 0;
                    Module1.ahd(m_pMDraw, CVCommand.CVCOMMAND_REPAINT, 0);
                }
            }
        }

        /// <summary>
        /// The getter always returns the fixed number 40100, whatever the engine state. Assigning
        /// any value ignores that value and calls Module1.tk, the same call ShowAboutBox makes.
        /// </summary>
        [EditorAttribute(typeof(AboutPropEditor), typeof(System.Drawing.Design.UITypeEditor)),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        TypeConverter(typeof(AboutPropConverter)), 
        Description("Returns version information about the MetaDraw control")]
        public int About
        {
            get
            {
                return 40100;
            }
            set
            {
                if (m_pMDraw != null) Module1.tk(m_pMDraw);
            }
        }
        /// <summary>
        /// Browsable false keeps it out of the property grid. Without an engine the getter returns
        /// Pixels, while DefaultValue names Twips.
        /// </summary>
        [Browsable(false), Description("Determines measurement units for control's properties")]
        [DefaultValue(typeof(WELRONEX.MetaDraw.ScaleUnits), "Twips")]
        public ScaleUnits ScaleUnits
        {
            get
            {
                return (m_pMDraw != null) ? (WELRONEX.MetaDraw.ScaleUnits)m_pMDraw.mScaleUnits : WELRONEX.MetaDraw.ScaleUnits.Pixels;
            }
            set
            {
                if(m_pMDraw!=null)
                    m_pMDraw.mScaleUnits = (int)value;
            }
        }
        /// <summary>
        /// Read-only and hidden from the designer. It forwards to get_ClientWidth with
        /// ClientFlags.Default, just as ClientHeight forwards to get_ClientHeight.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        Description("Return the width of control's visible area")]
        public float ClientWidth
        {
            get
            {
                return get_ClientWidth(ClientFlags.Default);
            }
        }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
         Description("Return the height of control's visible area")]
        public float ClientHeight
        {
            get
            {
                return get_ClientHeight(ClientFlags.Default);
            }
        }
        /// <summary>
        /// The getter casts bCustom to MousePointer, but the setter goes through Module1.agg
        /// instead of assigning bCustom.
        /// </summary>
        [Description("Determines the type of mouse pointer, which will be used inside the control")]
        [DefaultValue(typeof(MousePointer), "Default"), MDSerializable]
        public MousePointer MousePointer
        {
            get
            {
                return (m_pMDraw != null) ? (MousePointer)m_pMDraw.bCustom : MousePointer.Default;
            }
            set
            {
                if(m_pMDraw!=null)
                    Module1.agg(m_pMDraw, (int)value);
            }
        }
        /// <summary>
        /// Read from bAutoScale and written through Module1.agf. Without an engine it reads User,
        /// matching DefaultValue.
        /// </summary>
        [Description("Determines whether the picture image is automatically scaled to fit in the display window")]
        [DefaultValue(typeof(AutoScaleMode), "User"), MDSerializable]
        public AutoScaleMode AutoScale
        {
            get
            {
                return (m_pMDraw != null) ? (AutoScaleMode)m_pMDraw.bAutoScale : AutoScaleMode.User;
            }
            set
            {
                if(m_pMDraw!=null)
                    Module1.agf(m_pMDraw, (int)value);
            }
        }
        /// <summary>
        /// Only the flag is stored; unlike ZoomFactor, no Module1 call follows the assignment.
        /// </summary>
        [Description("Determines whether the picture image is automatically centered while zooming")]
        [DefaultValue(false), MDSerializable]
        public bool ZoomCentering
        {
            get
            {
                return (m_pMDraw != null) ? (m_pMDraw.bZoomCenter != 0) : false;
            }
            set
            {
                if (m_pMDraw != null)
                {
                    m_pMDraw.bZoomCenter = (value) ? 1 : 0;
                }
            }
        }
        /// <summary>
        /// Not serialized, since designer visibility is Hidden. It reads through Module1.age,
        /// writes through Module1.agd and reads 0 without an engine.
        /// </summary>
        [Description("Determines the picture zoom factor")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public float ZoomFactor
        {
            get
            {
                return (m_pMDraw != null) ? Module1.age(m_pMDraw) : 0;
            }
            set
            {
                if (m_pMDraw != null)
                    Module1.agd(m_pMDraw, value);
            }
        }
        /// <summary>
        /// Reads bHotSpots directly but writes through Module1.agc with 1 or 0.
        /// </summary>
        [Description("Determines whether MetaDraw handles hotspot objects")]
        [DefaultValue(false), MDSerializable]
        public bool HotSpots
        {
            get
            {
                return (m_pMDraw != null) ? (m_pMDraw.bHotSpots != 0) : false;
            }
            set
            {
                if (m_pMDraw != null)
                    Module1.agc(m_pMDraw, (value) ? 1 : 0);
            }
        }
        /// <summary>
        /// Stored as a raw int, so any combination of ModificationFlags bits is kept exactly as
        /// given.
        /// </summary>
        [Description("Determines the control modification flags")]
        [DefaultValue(typeof(ModificationFlags), "Default"), MDSerializable]
        public ModificationFlags Modifications
        {
            get
            {
                return (m_pMDraw != null) ? (ModificationFlags)m_pMDraw.mModifications : ModificationFlags.Default;
            }
            set
            {
                if (m_pMDraw != null)
                    m_pMDraw.mModifications = (int)value;
            }
        }

        /// <summary>
        /// Reads true both as DefaultValue and when m_pMDraw is null. The setter stores 1 or 0 in
        /// bShowOSWarning.
        /// </summary>
        [Description("Whether or not to show unsupported OS warning")]
        [DefaultValue(true), MDSerializable]
        public bool WarningForUnsupportedOperatingSystem
        {
            get
            {
                return (m_pMDraw != null) ? (m_pMDraw.bShowOSWarning != 0) : true;
            }
            set
            {
                if (m_pMDraw != null)
                    m_pMDraw.bShowOSWarning = (value) ? 1 : 0;
            }
        }
        /// <summary>
        /// Without an engine the getter returns PictureType.Default, while the DefaultValue string
        /// is "MetaDraw".
        /// </summary>
        [Category("Pictures"), Description("Determines the type of picture to export")]
        [DefaultValue(typeof(PictureType), "MetaDraw"), MDSerializable]
        public PictureType PictureType
        {
            get
            {
                return (m_pMDraw != null) ? (WELRONEX.MetaDraw.PictureType)m_pMDraw.mPictureType : WELRONEX.MetaDraw.PictureType.Default;
            }
            set
            {
                if (m_pMDraw != null)
                    m_pMDraw.mPictureType = (int)value;
            }
        }
        /// <summary>
        /// A writable flag over bPicChanged. Setting false clears it and setting true marks it;
        /// neither sends a repaint.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        Category("Pictures"), Description("Determines whether the main type was change")]
        public bool PictureChanged
        {
            get
            {
                return (m_pMDraw != null) ? (m_pMDraw.bPicChanged != 0) : false;
            }
            set
            {
                if (m_pMDraw != null)
                    m_pMDraw.bPicChanged = (value) ? 1 : 0;
            }
        }
        /// <summary>
        /// Values on the X axis pass through Module1.rn when read and Module1.rm when written;
        /// Y-axis properties use rp and ro instead. PicXSize, OrigWidth, ClipLeft and ClipWidth
        /// keep the same pairing, so a new X-axis property should use rm/rn and a new Y-axis one
        /// ro/rp.
        /// </summary>
        [Category("Pictures"), Description("Determines the X-offset of the main picture in the visible area")]
        [DefaultValue(0.0f), MDSerializable]
        public float PicXOfs
        {
            get
            {
                return (m_pMDraw != null) ? Module1.rn(m_pMDraw, Module1.agu(m_pMDraw)) : 0;
            }
            set
            {
                if (m_pMDraw != null)
                {
                    // The converted value goes to Module1.ahg, and RPIC_XOFS selects which field
                    // is written. PicYOfs, PicXSize and PicYSize use the same call with other
                    // selectors.
                    Module1.ahg(m_pMDraw, Module1.rm(m_pMDraw, value), WHProperty.RPIC_XOFS);
                }
            }
        }
        /// <summary>
        /// Y counterpart of PicXOfs: read through agt and rp, written through ro and ahg with
        /// RPIC_YOFS.
        /// </summary>
        [Category("Pictures"), Description("Determines the Y-offset of the main picture in the visible area")]
        [DefaultValue(0.0f), MDSerializable]
        public float PicYOfs
        {
            get
            {
                return (m_pMDraw != null) ? Module1.rp(m_pMDraw, Module1.agt(m_pMDraw)) : 0;
            }
            set
            {
                if (m_pMDraw != null)
                {
                    Module1.ahg(m_pMDraw, Module1.ro(m_pMDraw, value), WHProperty.RPIC_YOFS);
                }
            }
        }
        /// <summary>
        /// Same path as PicXOfs, with ags as the reader and RPIC_XSIZE as the selector. Without an
        /// engine it reads 0, not the 5760 of DefaultValue.
        /// </summary>
        [Category("Pictures"), Description("Determines he visible width of the picture")]
        [DefaultValue(5760.0f), MDSerializable]
        public float PicXSize
        {
            get
            {
                return (m_pMDraw != null) ? Module1.rn(m_pMDraw, Module1.ags(m_pMDraw)) : 0;
            }
            set
            {
                if (m_pMDraw != null)
                {
                    Module1.ahg(m_pMDraw, Module1.rm(m_pMDraw, value), WHProperty.RPIC_XSIZE);
                }
            }
        }
        /// <summary>
        /// Same path as PicYOfs, with agr as the reader and RPIC_YSIZE as the selector.
        /// </summary>
        [Category("Pictures"), Description("Determines the visible height of the picture")]
        [DefaultValue(5760.0f), MDSerializable]
        public float PicYSize
        {
            get
            {
                return (m_pMDraw != null) ? Module1.rp(m_pMDraw, Module1.agr(m_pMDraw)) : 0;
            }
            set
            {
                if (m_pMDraw != null)
                {
                    Module1.ahg(m_pMDraw, Module1.ro(m_pMDraw, value), WHProperty.RPIC_YSIZE);
                }
            }
        }
        /// <summary>
        /// Logical coordinates are plain ints and skip the rm/rn and ro/rp conversions. All four
        /// logical picture properties write through Module1.ahe, each with its own OPIC selector.
        /// </summary>
        [Category("Pictures"), Description("Determines left picture offset in a logical coordinate system")]
        [DefaultValue(0)]
        public int PicLeft
        {
            get
            {
                return (m_pMDraw != null) ? Module1.agq(m_pMDraw) : 0;
            }
            set
            {
                if (m_pMDraw != null)
                    Module1.ahe(m_pMDraw, value, WHProperty.OPIC_LEFT);
            }
        }
        [Category("Pictures"), Description("Determines top picture offset in a logical coordinate system")]
        [DefaultValue(0)]
        public int PicTop
        {
            get
            {
                return (m_pMDraw != null) ? Module1.agp(m_pMDraw) : 0;
            }
            set
            {
                if (m_pMDraw != null)
                    Module1.ahe(m_pMDraw, value, WHProperty.OPIC_TOP);
            }
        }
        /// <summary>
        /// Without an engine it reads 0, not the 1000 of DefaultValue; PicHeight behaves the same.
        /// </summary>
        [Category("Pictures"), Description("Determines the picture XSize in a logical coordinate system")]
        [DefaultValue(1000)]
        public int PicWidth
        {
            get
            {
                return (m_pMDraw != null) ? Module1.ago(m_pMDraw) : 0;
            }
            set
            {
                if (m_pMDraw != null)
                    Module1.ahe(m_pMDraw, value, WHProperty.OPIC_WIDTH);
            }
        }
        [Category("Pictures"), Description("Determines the picture YSize in a logical coordinate system")]
        [DefaultValue(1000)]
        public int PicHeight
        {
            get
            {
                return (m_pMDraw != null) ? Module1.agn(m_pMDraw) : 0;
            }
            set
            {
                if (m_pMDraw != null)
                    Module1.ahe(m_pMDraw, value, WHProperty.OPIC_HEIGHT);
            }
        }
        /// <summary>
        /// Written through Module1.ahf instead of ahg, with OPIC_XSIZE as the selector, after the
        /// same rm conversion the other X-axis properties use. OrigHeight does the same with ro and
        /// OPIC_YSIZE.
        /// </summary>
        [Category("Pictures"), Description("Determines the physical width of the picture")]
        [DefaultValue(5760.0f)]
        public float OrigWidth
        {
            get
            {
                return (m_pMDraw != null) ? Module1.rn(m_pMDraw, Module1.agm(m_pMDraw)) : 0;
            }
            set
            {
                if (m_pMDraw != null)
                {
                    Module1.ahf(m_pMDraw, Module1.rm(m_pMDraw, value), WHProperty.OPIC_XSIZE);
                }
            }
        }
        [Category("Pictures"), Description("Determines the physical height of the picture")]
        [DefaultValue(5760.0f)]
        public float OrigHeight
        {
            get
            {
                return (m_pMDraw != null) ? Module1.rp(m_pMDraw, Module1.agl(m_pMDraw)) : 0;
            }
            set
            {
                if (m_pMDraw != null)
                {
                    Module1.ahf(m_pMDraw, Module1.ro(m_pMDraw, value), WHProperty.OPIC_YSIZE);
                }
            }
        }
        /// <summary>
        /// Without an engine the getter casts 0 to PictureFlags, so it reports no flags set instead
        /// of the InvertDXF default. A set stores the flags and then sends CVCOMMAND_REPAINT.
        /// </summary>
        [Category("Pictures"), Description("Specifies some additional flags for picture manipulating")]
        [DefaultValue(typeof(PictureFlags), "InvertDXF"), MDSerializable]
        public PictureFlags PictureOptions
        {
            get
            {
                return (m_pMDraw != null) ? (PictureFlags)m_pMDraw.mPictureOption : 0;
            }
            set
            {
                if (m_pMDraw != null)
                {
                    m_pMDraw.mPictureOption = (int)value; Module1.ahd(m_pMDraw, CVCommand.CVCOMMAND_REPAINT, 0);
                }
            }
        }
        /// <summary>
        /// The stored colPicBack int is reinterpreted as uint before Module1.rf. The setter hands
        /// the Module1.rg result to agk instead of writing the field.
        /// </summary>
        [Category("Background"), Description("Determines the main picture background color")]
        [DefaultValue(typeof(Color), "Window"), MDSerializable]
        public Color PicBackColor
        {
            get
            {
                return (m_pMDraw != null) ? Module1.rf((uint)m_pMDraw.colPicBack) : Color.Black;
            }
            set
            {
                if (m_pMDraw != null) Module1.agk(m_pMDraw, Module1.rg(value));
            }
        }
        /// <summary>
        /// Same read and write pattern as PicBackColor, using colPicBorder and agj.
        /// </summary>
        [Category("Background"), Description("Determines the color of the border around the main picture")]
        [DefaultValue(typeof(Color), "ActiveBorder"), MDSerializable]
        public Color PicBorderColor
        {
            get
            {
                return (m_pMDraw != null) ? Module1.rf((uint)m_pMDraw.colPicBorder) : Color.Black;
            }
            set
            {
                if (m_pMDraw != null) Module1.agj(m_pMDraw, Module1.rg(value));
            }
        }
        /// <summary>
        /// Both directions go through Module1 calls, aer to read and aeq to write, with the enum
        /// passed as its int value.
        /// </summary>
        [Category("Background"), Description("Determines the background gradient style")]
        [DefaultValue(typeof(GradientStyle), "None"), MDSerializable]
        public GradientStyle GradientStyle
        {
            get
            {
                return (m_pMDraw != null) ? (GradientStyle)Module1.aer(m_pMDraw) : WELRONEX.MetaDraw.GradientStyle.None;
            }
            set
            {
                if (m_pMDraw != null) Module1.aeq(m_pMDraw, (int)value);
            }
        }
        /// <summary>
        /// Same shape as GradientStyle, using aep and aeo.
        /// </summary>
        [Category("Background"), Description("Determines the background image alignment")]
        [DefaultValue(typeof(BackPictureAlignments), "LeftTop"), MDSerializable]
        public BackPictureAlignments BackPictureAlignment
        {
            get
            {
                return (m_pMDraw != null) ? (BackPictureAlignments)Module1.aep(m_pMDraw) : BackPictureAlignments.LeftTop;
            }
            set
            {
                if (m_pMDraw != null) Module1.aeo(m_pMDraw, (int)value);
            }
        }
        /// <summary>
        /// Read from mEditMode but written through Module1.agv rather than by assigning mEditMode.
        /// Without an engine it reads View.
        /// </summary>
        [Category("Editing"), Description("Gets/Changes current edit mode"), MDSerializable]
        [DefaultValue(typeof(EditMode), "View")]
        public EditMode EditMode
        {
            get
            {
                return (m_pMDraw != null) ? (EditMode)m_pMDraw.mEditMode : EditMode.View;
            }
            set
            {
                if (m_pMDraw != null) Module1.agv(m_pMDraw, (int)value);
            }
        }
        /// <summary>
        /// The setter narrows to short with C#'s default unchecked conversion, so values outside
        /// the short range wrap: 40000 is stored as -25536. Without an engine the getter reads 0,
        /// not the 3 of DefaultValue.
        /// </summary>
        [Category("Editing"), Description("Determines the mouse sensitivity when it is clicked upon the object")]
        [DefaultValue(3), MDSerializable]
        public int HitSensitivity
        {
            get
            {
                return (m_pMDraw != null) ? m_pMDraw.iHitSensitivity : 0;
            }
            set
            {
                if (m_pMDraw != null)
                    m_pMDraw.iHitSensitivity = (short)value;
            }
        }
        /// <summary>
        /// Read through agi and written through agh; reads 0 without an engine.
        /// </summary>
        [Category("Editing"), Description("Determines the size of selection markers (in points)")]
        [DefaultValue(6.0f), MDSerializable]
        public float MarkerSize
        {
            get
            {
                return (m_pMDraw != null) ? Module1.agi(m_pMDraw) : 0;
            }
            set
            {
                if (m_pMDraw != null) Module1.agh(m_pMDraw, value);
            }
        }
        public Color get_MarkerColor(MarkerType marker)
        {
            return Color.Black;
        }
        public void set_MarkerColor(MarkerType marker, Color col)
        {
        }
        /// <summary>
        /// Without an engine the getter reports None, while DefaultValue names All. A set stores
        /// the flags and sends CVCOMMAND_REPAINT.
        /// </summary>
        [Category("Editing"), Description("Determines mouse actions which are enabled in editing mode")]
        [DefaultValue(typeof(EditFlags), "All"), MDSerializable]
        public EditFlags EditFlags
        {
            get
            {
                return (m_pMDraw != null) ? (EditFlags)m_pMDraw.mEditFlags : EditFlags.None;
            }
            set
            {
                if (m_pMDraw != null)
                {
                    m_pMDraw.mEditFlags = (int)value; Module1.ahd(m_pMDraw, CVCommand.CVCOMMAND_REPAINT, 0);
                }
            }
        }

        /// <summary>
        /// Stored raw in mEventMask with no repaint; reads None when m_pMDraw is null.
        /// </summary>
        [Category("Editing"), Description("Determines which events can be triggered")]
        [DefaultValue(typeof(EventMasks), "All"), MDSerializable]
        public EventMasks EventMask
        {
            get
            {
                return (m_pMDraw != null) ? (EventMasks)m_pMDraw.mEventMask : EventMasks.None;
            }
            set
            {
                if (m_pMDraw != null)
                    m_pMDraw.mEventMask = (int)value;
            }
        }
        /// <summary>
        /// Reads None without an engine, while DefaultValue names RightMiddle.
        /// </summary>
        [Category("Scrolling"), Description("Determines whether to allow the user to drag (scroll) the picture using the mouse")]
        [DefaultValue(typeof(ScrollType), "RightMiddle"), MDSerializable]
        public ScrollType ScrollMouse
        {
            get
            {
                return (m_pMDraw != null) ? (ScrollType)m_pMDraw.mMouseScroll : ScrollType.None;
            }
            set
            {
                if (m_pMDraw != null)
                    m_pMDraw.mMouseScroll = (int)value;
            }
        }
        /// <summary>
        /// Only the flag is kept here. Arrow keys still reach the engine through PreProcessMessage
        /// and OnKeyDown whatever its value.
        /// </summary>
        [Category("Scrolling"), Description("Determines whether the picture is scrolled by the keyboard")]
        [DefaultValue(false), MDSerializable]
        public bool ScrollKeyboard
        {
            get
            {
                return (m_pMDraw != null) ? (m_pMDraw.bKeyboardScroll != 0) : false;
            }
            set
            {
                if (m_pMDraw != null)
                    m_pMDraw.bKeyboardScroll = (value) ? 1 : 0;
            }
        }
        /// <summary>
        /// Stores the style and then sends CVCOMMAND_REPAINT; reads None without an engine.
        /// </summary>
        [Category("Scrolling"), Description("Determines whether or not to show the scrollbars")]
        [DefaultValue(typeof(ScrollBarStyle), "Auto95"), MDSerializable]
        public ScrollBarStyle ScrollBars
        {
            get
            {
                return (m_pMDraw != null) ? (ScrollBarStyle)m_pMDraw.mScrollBarStyle : ScrollBarStyle.None;
            }
            set
            {
                if (m_pMDraw != null)
                {
                    m_pMDraw.mScrollBarStyle = (int)value;
                    Module1.ahd(m_pMDraw, CVCommand.CVCOMMAND_REPAINT, 0);
                }
            }
        }
        /// <summary>
        /// Reads true without an engine, matching its DefaultValue.
        /// </summary>
        [Category("Scrolling"), Description("Determines whether or not to check that the picture inside the visible area")]
        [DefaultValue(true), MDSerializable]
        public bool ScrollCheck
        {
            get
            {
                return (m_pMDraw != null) ? (m_pMDraw.bScrollCheck != 0) : true;
            }
            set
            {
                if (m_pMDraw != null)
                    m_pMDraw.bScrollCheck = (value) ? 1 : 0;
            }
        }
        /// <summary>
        /// The enum is narrowed to short for sViewGrid, and then CVCOMMAND_REPAINT is sent.
        /// </summary>
        [Category("Grid"), Description("Determines how to display a grid")]
        [DefaultValue(typeof(GridView), "None"), MDSerializable]
        public GridView GridShow
        {
            get
            {
                return (m_pMDraw != null) ? (GridView)m_pMDraw.sViewGrid : GridView.None;
            }
            set
            {
                if (m_pMDraw != null)
                {
                    m_pMDraw.sViewGrid = (short)value; Module1.ahd(m_pMDraw, CVCommand.CVCOMMAND_REPAINT, 0);
                }
            }
        }
        /// <summary>
        /// Stored as a short in sViewType followed by a repaint command; without an engine it reads
        /// Dots.
        /// </summary>
        [Category("Grid"), Description("Determines the grid style")]
        [DefaultValue(typeof(GridStyle), "Dots"), MDSerializable]
        public GridStyle GridStyle
        {
            get
            {
                return (m_pMDraw != null) ? (GridStyle)m_pMDraw.sViewType : GridStyle.Dots;
            }
            set
            {
                if (m_pMDraw != null)
                {
                    m_pMDraw.sViewType = (short)value; Module1.ahd(m_pMDraw, CVCommand.CVCOMMAND_REPAINT, 0);
                }
            }
        }
        /// <summary>
        /// The other colour setters hand their value to a Module1 call. This one stores the
        /// Module1.rg result directly in colViewColor, cast to int, and then sends
        /// CVCOMMAND_REPAINT.
        /// </summary>
        [Category("Grid"), Description("Determines the color of the grid elements")]
        [DefaultValue(typeof(Color), "Black"), MDSerializable]
        public Color GridColor
        {
            get
            {
                return (m_pMDraw != null) ? Module1.rf((uint)m_pMDraw.colViewColor) : Color.Black;
            }
            set
            {
                if (m_pMDraw != null)
                {
                    m_pMDraw.colViewColor = (int)Module1.rg(value); Module1.ahd(m_pMDraw, CVCommand.CVCOMMAND_REPAINT, 0);
                }
            }
        }
        /// <summary>
        /// Flag only; unlike the other grid properties, no repaint command follows.
        /// </summary>
        [Category("Grid"), Description("Determines whether or not to align object coordinates to the grid")]
        [DefaultValue(false), MDSerializable]
        public bool GridAlign
        {
            get
            {
                return (m_pMDraw != null) ? (m_pMDraw.bViewAlign != 0) : false;
            }
            set
            {
                if (m_pMDraw != null)
                    m_pMDraw.bViewAlign = (value) ? 1 : 0;
            }
        }
        /// <summary>
        /// Grid spacing is stored without validation, so zero or negative values reach the engine
        /// as given; a repaint command follows. GridHeight uses the same pattern with iViewHeight.
        /// </summary>
        [Category("Grid"), Description("Determine the distance between grid markers in picture logical units")]
        [DefaultValue(20), MDSerializable]
        public int GridWidth
        {
            get
            {
                return (m_pMDraw != null) ? m_pMDraw.iViewWidth : 0;
            }
            set
            {
                if (m_pMDraw != null)
                {
                    m_pMDraw.iViewWidth = value; Module1.ahd(m_pMDraw, CVCommand.CVCOMMAND_REPAINT, 0);
                }
            }
        }
        [Category("Grid"), Description("Determine the distance between grid markers in picture logical units")]
        [DefaultValue(20), MDSerializable]
        public int GridHeight
        {
            get
            {
                return (m_pMDraw != null) ? m_pMDraw.iViewHeight : 0;
            }
            set
            {
                if (m_pMDraw != null)
                {
                    m_pMDraw.iViewHeight = value; Module1.ahd(m_pMDraw, CVCommand.CVCOMMAND_REPAINT, 0);
                }
            }
        }
        /// <summary>
        /// The four Export properties store plain ints in the engine with no conversion and no
        /// repaint. They carry MDSerializable but are hidden from designer serialization.
        /// </summary>
        [Category("Export"), Description("Determines left margin offset of the exported (printed) picture")]
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), MDSerializable]
        public int ExportLeft
        {
            get
            {
                return (m_pMDraw != null) ? m_pMDraw.iExportLeft : 0;
            }
            set
            {
                if (m_pMDraw != null)
                {
                    m_pMDraw.iExportLeft = value;
                }
            }
        }
        [Category("Export"), Description("Determines top margin offset of the exported (printed) picture")]
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), MDSerializable]
        public int ExportTop
        {
            get
            {
                return (m_pMDraw != null) ? m_pMDraw.iExportTop : 0;
            }
            set
            {
                if (m_pMDraw != null)
                {
                    m_pMDraw.iExportTop = value;
                }
            }
        }
        [Category("Export"), Description("Determines the width of the exported (printed) picture")]
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), MDSerializable]
        public int ExportWidth
        {
            get
            {
                return (m_pMDraw != null) ? m_pMDraw.iExportWidth : 0;
            }
            set
            {
                if (m_pMDraw != null)
                {
                    m_pMDraw.iExportWidth = value;
                }
            }
        }
        [Category("Export"), Description("Determines the height of the exported (printed) picture")]
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), MDSerializable]
        public int ExportHeight
        {
            get
            {
                return (m_pMDraw != null) ? m_pMDraw.iExportHeight : 0;
            }
            set
            {
                if (m_pMDraw != null)
                {
                    m_pMDraw.iExportHeight = value;
                }
            }
        }
        /// <summary>
        /// The clip rectangle keeps its four fields in converted form. Reads pass through rn or rp
        /// and writes through rm or ro: the X-axis pair for left and width, the Y-axis pair for top
        /// and height.
        /// </summary>
        [Category("Export"), Description("Specifies a clipping area of the main picture")]
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), MDSerializable]
        public float ClipLeft
        {
            get
            {
                return (m_pMDraw != null) ? Module1.rn(m_pMDraw, m_pMDraw.iClipLeft) : 0;
            }
            set
            {
                if (m_pMDraw != null)
                {
                    m_pMDraw.iClipLeft = Module1.rm(m_pMDraw, value);
                }
            }
        }
        [Category("Export"), Description("Specifies a clipping area of the main picture")]
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), MDSerializable]
        public float ClipTop
        {
            get
            {
                return (m_pMDraw != null) ? Module1.rp(m_pMDraw, m_pMDraw.iClipTop) : 0;
            }
            set
            {
                if (m_pMDraw != null)
                {
                    m_pMDraw.iClipTop = Module1.ro(m_pMDraw, value);
                }
            }
        }
        [Category("Export"), Description("Specifies a clipping area of the main picture")]
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), MDSerializable]
        public float ClipWidth
        {
            get
            {
                return (m_pMDraw != null) ? Module1.rn(m_pMDraw, m_pMDraw.iClipWidth) : 0;
            }
            set
            {
                if (m_pMDraw != null)
                {
                    m_pMDraw.iClipWidth = Module1.rm(m_pMDraw, value);
                }
            }
        }
        [Category("Export"), Description("Specifies a clipping area of the main picture")]
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), MDSerializable]
        public float ClipHeight
        {
            get
            {
                return (m_pMDraw != null) ? Module1.rp(m_pMDraw, m_pMDraw.iClipHeight) : 0;
            }
            set
            {
                if (m_pMDraw != null)
                {
                    m_pMDraw.iClipHeight = Module1.ro(m_pMDraw, value);
                }
            }
        }
        /// <summary>
        /// Reads Default without an engine and stores the flags raw in mExportFlags.
        /// </summary>
        [Category("Export"), Description("Determines how to export objects when printing or exporting pictures")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false), MDSerializable]
        public ExportFlags ExportOptions
        {
            get
            {
                return (m_pMDraw != null) ? (ExportFlags)m_pMDraw.mExportFlags : ExportFlags.Default;
            }
            set
            {
                if (m_pMDraw != null)
                    m_pMDraw.mExportFlags = (int)value;
            }
        }
        /// <summary>
        /// Write-only. The int is passed unchanged to Module1.afz and cannot be read back through
        /// this class.
        /// </summary>
        [Category("Export"), Description("Provides a handle to a temporary Device Context that will be imported into MetaDraw later")]
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int MetaDC
        {
            set
            {
                if (m_pMDraw != null)
                    Module1.afz(m_pMDraw, value);
            }
        }
        /// <summary>
        /// Write-only. The value goes to Module1.afx and cannot be read back through this class.
        /// </summary>
        [Category("Export"), Description("Determines a logical palette that is used for displaying the current picture")]
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int Hpal
        {
            set
            {
                if (m_pMDraw != null)
                    Module1.afx(m_pMDraw, value);
            }
        }
        /// <summary>
        /// Written straight into fDXFScaleFactor without validation; reads 0 without an engine.
        /// </summary>
        [Category("Export"), Description("Specifies scale factor for imported DXF files")]
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public float DXFScaleFactor
        {
            get
            {
                return (m_pMDraw != null) ? m_pMDraw.fDXFScaleFactor : 0;
            }
            set
            {
                if (m_pMDraw != null)
                    m_pMDraw.fDXFScaleFactor = value;
            }
        }
        /// <summary>
        /// The enum is passed as uint to Module1.wc; reads CopyPen without an engine.
        /// </summary>
        [Category("Attributes"), Description("Specifies the way in which object's attributes are combined with the colors already on the display surface")]
        [DefaultValue(typeof(DrawMode), "CopyPen"), MDSerializable]
        public DrawMode DrawMode
        {
            get
            {
                return (m_pMDraw != null) ? (WELRONEX.MetaDraw.DrawMode)Module1.uw(m_pMDraw) : WELRONEX.MetaDraw.DrawMode.CopyPen;
            }
            set
            {
                if (m_pMDraw != null) Module1.wc(m_pMDraw, (uint)value);
            }
        }
        /// <summary>
        /// Narrowed to Int16 for Module1.wd; reads Transparent without an engine.
        /// </summary>
        [Category("Attributes"), Description("Determines whether the object's border or background is transparent or opaque")]
        [DefaultValue(typeof(BackStyle), "Transparent"), MDSerializable]
        public BackStyle BackStyle
        {
            get
            {
                return (m_pMDraw != null) ? (WELRONEX.MetaDraw.BackStyle)Module1.ux(m_pMDraw) : WELRONEX.MetaDraw.BackStyle.Transparent;
            }
            set
            {
                if (m_pMDraw != null) Module1.wd(m_pMDraw, (Int16)value);
            }
        }
        /// <summary>
        /// Overrides Control.BackColor, so reads and writes go to the engine through uy/rf and
        /// rg/we instead of the control's own colour. Without an engine it reads White, while
        /// DefaultValue names Gray, and a set does nothing.
        /// </summary>
        [Category("Attributes"), Description("Determines the background color of objects other than bitmaps")]
        [DefaultValue(typeof(Color), "Gray"), MDSerializable]
        public override Color BackColor
        {
            get
            {
                return (m_pMDraw != null) ? Module1.rf(Module1.uy(m_pMDraw)) : Color.White;
            }
            set
            {
                if (m_pMDraw != null) Module1.we(m_pMDraw, Module1.rg(value));
            }
        }
        /// <summary>
        /// From here on, the object-attribute setters narrow enums to Int16 and pass booleans as 1
        /// or 0.
        /// </summary>
        [Category("Attributes"), Description("Determines the line or border styles")]
        [DefaultValue(typeof(LineStyle), "Solid"), MDSerializable]
        public LineStyle LineStyle
        {
            get
            {
                return (m_pMDraw != null) ? (WELRONEX.MetaDraw.LineStyle)Module1.uz(m_pMDraw) : WELRONEX.MetaDraw.LineStyle.Solid;
            }
            set
            {
                if (m_pMDraw != null) Module1.wf(m_pMDraw, (Int16)value);
            }
        }
        /// <summary>
        /// Passed to Module1.wg as given; reads 0 without an engine.
        /// </summary>
        [Category("Attributes"), Description("Determines the width of the line or the object border width")]
        [DefaultValue(1.0f), MDSerializable]
        public float LineWidth
        {
            get
            {
                return (m_pMDraw != null) ? Module1.va(m_pMDraw) : 0;
            }
            set
            {
                if (m_pMDraw != null) Module1.wg(m_pMDraw, value);
            }
        }
        /// <summary>
        /// Colours go out through Module1.rg and come back through Module1.rf, as they do for
        /// FillColor and TextColor.
        /// </summary>
        [Category("Attributes"), Description("Determines the color of a line or of an object border")]
        [DefaultValue(typeof(Color), "Black"), MDSerializable]
        public Color LineColor
        {
            get
            {
                return (m_pMDraw != null) ? Module1.rf(Module1.vb(m_pMDraw)) : Color.Black;
            }
            set
            {
                if (m_pMDraw != null) Module1.wh(m_pMDraw, Module1.rg(value));
            }
        }
        [Category("Attributes"), Description("Determines the method used to fill object")]
        [DefaultValue(typeof(FillStyle), "Solid"), MDSerializable]
        public FillStyle FillStyle
        {
            get
            {
                return (m_pMDraw != null) ? (WELRONEX.MetaDraw.FillStyle)Module1.vc(m_pMDraw) : WELRONEX.MetaDraw.FillStyle.Solid;
            }
            set
            {
                if (m_pMDraw != null) Module1.wi(m_pMDraw, (Int16)value);
            }
        }
        [Category("Attributes"), Description("Determines the color used to fill in objects")]
        [DefaultValue(typeof(Color), "White"), MDSerializable]
        public Color FillColor
        {
            get
            {
                return (m_pMDraw != null) ? Module1.rf(Module1.vd(m_pMDraw)) : Color.White;
            }
            set
            {
                if (m_pMDraw != null) Module1.wj(m_pMDraw, Module1.rg(value));
            }
        }
        [Category("Text"), Description("Specifies the color of the characters for the text object")]
        [DefaultValue(typeof(Color), "Black"), MDSerializable]
        public Color TextColor
        {
            get
            {
                return (m_pMDraw != null) ? Module1.rf(Module1.vo(m_pMDraw)) : Color.Black;
            }
            set
            {
                if (m_pMDraw != null) Module1.wu(m_pMDraw, Module1.rg(value));
            }
        }
        [Category("Text"), Description("Determines how text will be aligned in horizontal direction")]
        [DefaultValue(typeof(TextHAlign), "Left"), MDSerializable]
        public TextHAlign TextHAlign
        {
            get
            {
                return (m_pMDraw != null) ? (WELRONEX.MetaDraw.TextHAlign)Module1.vp(m_pMDraw) : WELRONEX.MetaDraw.TextHAlign.Left;
            }
            set
            {
                if (m_pMDraw != null) Module1.wv(m_pMDraw, (Int16)value);
            }
        }
        [Category("Text"), Description("Determines how text will be aligned in vertical direction")]
        [DefaultValue(typeof(TextVAlign), "Top"), MDSerializable]
        public TextVAlign TextVAlign
        {
            get
            {
                return (m_pMDraw != null) ? (WELRONEX.MetaDraw.TextVAlign)Module1.vq(m_pMDraw) : WELRONEX.MetaDraw.TextVAlign.Top;
            }
            set
            {
                if (m_pMDraw != null) Module1.ww(m_pMDraw, (Int16)value);
            }
        }
        /// <summary>
        /// Overrides Control.Text. In design mode it returns null, so the designer gets no text
        /// from the engine. At run time the value comes from Module1.afw through Module1.rc, or is
        /// null without an engine.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Category("Text"), Description("Sets/Returns the text string for the text objects")]
        public override string Text
        {
            get
            {
                if (this.DesignMode)
                    return null;
                return (m_pMDraw != null) ? Module1.rc(Module1.afw(m_pMDraw)) : null;
            }
        }
        [Category("Text"), Description("Specifies the style of a text object")]
        [DefaultValue(typeof(TextStyle), "Standard"), MDSerializable]
        public TextStyle TextStyle
        {
            get
            {
                return (m_pMDraw != null) ? (WELRONEX.MetaDraw.TextStyle)Module1.vr(m_pMDraw) : WELRONEX.MetaDraw.TextStyle.Standard;
            }
            set
            {
                if (m_pMDraw != null) Module1.wx(m_pMDraw, (Int16)value);
            }
        }
        /// <summary>
        /// The angle is passed as given to Module1.wk; reads 0 without an engine.
        /// </summary>
        [Category("Font"), Description("Specifies the rotation angle, in degrees, of the text object")]
        [DefaultValue(0.0f), MDSerializable]
        public float FontOrient
        {
            get
            {
                return (m_pMDraw != null) ? Module1.ve(m_pMDraw) : 0;
            }
            set
            {
                if (m_pMDraw != null) Module1.wk(m_pMDraw, value);
            }
        }
        /// <summary>
        /// Font flags read as true for any non-zero result and are written as 1 or 0. FontItalic,
        /// FontStrikethru and FontUnderline follow the same pattern with their own calls.
        /// </summary>
        [Category("Font"), Description("Determines whether the font style for a text object is bold")]
        [DefaultValue(false), MDSerializable]
        public bool FontBold
        {
            get
            {
                return (m_pMDraw != null) ? (Module1.vf(m_pMDraw) != 0) : false;
            }
            set
            {
                if (m_pMDraw != null) Module1.wl(m_pMDraw, (value) ? 1 : 0);
            }
        }
        [Category("Font"), Description("Determines whether the font style for a text object is italic")]
        [DefaultValue(false), MDSerializable]
        public bool FontItalic
        {
            get
            {
                return (m_pMDraw != null) ? (Module1.vg(m_pMDraw) != 0) : false;
            }
            set
            {
                if (m_pMDraw != null) Module1.wm(m_pMDraw, (value) ? 1 : 0);
            }
        }
        [Category("Font"), Description("Determines whether the font style for a text object is Striked")]
        [DefaultValue(false), MDSerializable]
        public bool FontStrikethru
        {
            get
            {
                return (m_pMDraw != null) ? (Module1.vh(m_pMDraw) != 0) : false;
            }
            set
            {
                if (m_pMDraw != null) Module1.wn(m_pMDraw, (value) ? 1 : 0);
            }
        }
        [Category("Font"), Description("Determines whether the font style for a text object is underlined")]
        [DefaultValue(false), MDSerializable]
        public bool FontUnderline
        {
            get
            {
                return (m_pMDraw != null) ? (Module1.vi(m_pMDraw) != 0) : false;
            }
            set
            {
                if (m_pMDraw != null) Module1.wo(m_pMDraw, (value) ? 1 : 0);
            }
        }
        /// <summary>
        /// Reads 0 without an engine, not the 12 of DefaultValue.
        /// </summary>
        [Category("Font"), Description("Determines the font size for the text object characters")]
        [DefaultValue(12.0f), MDSerializable]
        public float FontSize
        {
            get
            {
                return (m_pMDraw != null) ? Module1.vj(m_pMDraw) : 0;
            }
            set
            {
                if (m_pMDraw != null) Module1.wp(m_pMDraw, value);
            }
        }
        [Category("Font"), Description("Determines the average width of the text object characters")]
        [DefaultValue(0.0f), MDSerializable]
        public float FontWidth
        {
            get
            {
                return (m_pMDraw != null) ? Module1.vk(m_pMDraw) : 0;
            }
            set
            {
                if (m_pMDraw != null) Module1.wq(m_pMDraw, value);
            }
        }
        /// <summary>
        /// Read-only here; the value comes from Module1.vm through Module1.rc, or is null without
        /// an engine.
        /// </summary>
        [Category("Font"), Description("Determines the font name for a text object")]
        [DefaultValue("Arial"), MDSerializable]
        public string FontName
        {
            get
            {
                return (m_pMDraw != null) ? Module1.rc(Module1.vm(m_pMDraw)) : null;
            }
        }
        /// <summary>
        /// Narrowed to Int16 when set, so values outside the short range wrap.
        /// </summary>
        [Category("Font"), Description("Determines the character set used to display text")]
        [DefaultValue(0), MDSerializable]
        public int FontCharSet
        {
            get
            {
                return (m_pMDraw != null) ? Module1.vn(m_pMDraw) : 0;
            }
            set
            {
                if (m_pMDraw != null) Module1.wt(m_pMDraw, (Int16)value);
            }
        }
        /// <summary>
        /// Hidden run-time selector holding an object handle, read through xi and written through
        /// agw. Without an engine it reads ObjHandle.Null.
        /// </summary>
        [Category("Object"), Description("Determines the object(s) that are being affected by the specified action")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public ObjHandle Current
        {
            get
            {
                return (m_pMDraw != null) ? Module1.xi(m_pMDraw) : ObjHandle.Null;
            }
            set
            {
                if (m_pMDraw != null) Module1.agw(m_pMDraw, value);
            }
        }
        /// <summary>
        /// The handle is forwarded unchanged to Module1.afu; returns 0 without an engine.
        /// </summary>
        public int get_ObjCount(ObjHandle handle)
        {
            return (m_pMDraw != null) ? Module1.afu(m_pMDraw, handle) : 0;
        }
        /// <summary>
        /// Read through aft and written through afs; reads 0 without an engine.
        /// </summary>
        [Category("Object"), Description("Returns the number of objects")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public int ObjNumber
        {
            get
            {
                return (m_pMDraw != null) ? Module1.aft(m_pMDraw) : 0;
            }
            set
            {
                if (m_pMDraw != null) Module1.afs(m_pMDraw, value);
            }
        }


        /// <summary>
        /// Read-only. The string comes back through Module1.rc, whereas ObjTag uses Module1.rd on
        /// the result of afp.
        /// </summary>
        [Category("Object"), Description("Specifies an associated internet URL for the object")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public string ObjURL
        {
            get
            {
                return (m_pMDraw != null) ? Module1.rc(Module1.afr(m_pMDraw)) : null;
            }
        }
        [Category("Object"), Description("Specifies an associated internet URL for the object")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public string ObjTag
        {
            get
            {
                return (m_pMDraw != null) ? Module1.rd(Module1.afp(m_pMDraw)) : null;
            }
        }


        /// <summary>
        /// Narrowed to Int16 when set; reads 0 without an engine.
        /// </summary>
        [Category("Object"), Description("Specifies the number of tags associated with the object")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public int ObjTagsCount
        {
            get
            {
                return (m_pMDraw != null) ? Module1.afl(m_pMDraw) : 0;
            }
            set
            {
                if (m_pMDraw != null) Module1.afk(m_pMDraw, (Int16)value);
            }
        }
        /// <summary>
        /// The index is narrowed to Int16 and passed to Module1.afj; returns null without an
        /// engine.
        /// </summary>
        public string get_ObjTagsName(int idx)
        {
            return (m_pMDraw != null) ? Module1.rc(Module1.afj(m_pMDraw, (Int16)idx)) : null;
        }
        /// <summary>
        /// Reads Container without an engine; the setter passes the enum to afe as an int.
        /// </summary>
        [Category("Object"), Description("Returns/Changes type of the object or group of the objects")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public ObjectTypes ObjType
        {
            get
            {
                return (m_pMDraw != null) ? (ObjectTypes)Module1.aff(m_pMDraw) : ObjectTypes.Container;
            }
            set
            {
                if (m_pMDraw != null) Module1.afe(m_pMDraw, (int)value);
            }
        }
        /// <summary>
        /// ObjVisible, ObjSelected and ObjOpened share Module1.aha and Module1.agx and differ only
        /// in the OBJStatus selector. A non-zero read means true, and a set passes 1 or 0.
        /// </summary>
        [Category("Object"), Description("Determines object's visible status")]
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ObjVisible
        {
            get
            {
                return (m_pMDraw != null) ? (Module1.aha(m_pMDraw, (int)OBJStatus.SVISIBLE) != 0) : false;
            }
            set
            {
                if (m_pMDraw != null) Module1.agx(m_pMDraw, (int)OBJStatus.SVISIBLE, (value) ? 1 : 0);
            }
        }
        [Category("Object"), Description("Determines object's HotSpot flags")]
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ObjHotSpot ObjHotSpot
        {
            get
            {
                return (m_pMDraw != null) ? (ObjHotSpot)Module1.afd(m_pMDraw) : ObjHotSpot.None;
            }
            set
            {
                if (m_pMDraw != null) Module1.afc(m_pMDraw, (int)value);
            }
        }
        [Category("Object"), Description("Returns/Changes the object selection status")]
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ObjSelected
        {
            get
            {
                return (m_pMDraw != null) ? (Module1.aha(m_pMDraw, (int)OBJStatus.SSELECTED) != 0) : false;
            }
            set
            {
                if (m_pMDraw != null) Module1.agx(m_pMDraw, (int)OBJStatus.SSELECTED, (value) ? 1 : 0);
            }
        }
        [Category("Object"), Description("Returns/Changes the object open status")]
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ObjOpened
        {
            get
            {
                return (m_pMDraw != null) ? (Module1.aha(m_pMDraw, (int)OBJStatus.SOPEN) != 0) : false;
            }
            set
            {
                if (m_pMDraw != null) Module1.agx(m_pMDraw, (int)OBJStatus.SOPEN, (value) ? 1 : 0);
            }
        }
        [Category("Object"), Description("Determines the object rotation angle")]
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public float ObjRotation
        {
            get
            {
                return (m_pMDraw != null) ? Module1.vs(m_pMDraw) : 0;
            }
            set
            {
                if (m_pMDraw != null) Module1.wy(m_pMDraw, value);
            }
        }
        /// <summary>
        /// Reads and writes the whole value through afb and afa. ObjVisible and its siblings go
        /// through aha and agx instead, with one selector each.
        /// </summary>
        [Category("Object"), Description("Determines the object status flags")]
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ObjStatus ObjStatus
        {
            get
            {
                return (m_pMDraw != null) ? (ObjStatus)Module1.afb(m_pMDraw) : ObjStatus.None;
            }
            set
            {
                if (m_pMDraw != null) Module1.afa(m_pMDraw, (int)value);
            }
        }
        /// <summary>
        /// The four boundary properties are read-only and share Module1.agz, differing only in the
        /// ObjRect selector. Each returns 0 without an engine.
        /// </summary>
        [Category("Object"), Description("Determines the logical coordinate of the left object boundary")]
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int ObjLeft
        {
            get
            {
                return (m_pMDraw != null) ? Module1.agz(m_pMDraw, (int)ObjRect.LEFT) : 0;
            }
        }
        [Category("Object"), Description("Determines the logical coordinate of the top object boundary")]
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int ObjTop
        {
            get
            {
                return (m_pMDraw != null) ? Module1.agz(m_pMDraw, (int)ObjRect.TOP) : 0;
            }
        }
        [Category("Object"), Description("Determines the logical coordinate of the right object boundary")]
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int ObjRight
        {
            get
            {
                return (m_pMDraw != null) ? Module1.agz(m_pMDraw, (int)ObjRect.RIGHT) : 0;
            }
        }
        [Category("Object"), Description("Determines the logical coordinate of the bootom object boundary")]
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int ObjBottom
        {
            get
            {
                return (m_pMDraw != null) ? Module1.agz(m_pMDraw, (int)ObjRect.BOTTOM) : 0;
            }
        }
        [Category("Object"), Description("Determines the resolution for convertation to polylines")]
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int ObjResolution
        {
            get
            {
                return (m_pMDraw != null) ? Module1.aef(m_pMDraw) : 0;
            }
            set
            {
                if (m_pMDraw != null) Module1.aee(m_pMDraw, value);
            }
        }
        /// <summary>
        /// Write-only. It loads the value with PictureSource.CheckClbrFormats and
        /// PictureType.Default.
        /// </summary>
        [Category("Object"), Description("Returns or replaces picture for the specified object(s)")]
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public MDPicture ObjPicture
        {
            set
            {
                LoadPicture(value, PictureSource.CheckClbrFormats, PictureType.Default);
            }
        }
        /// <summary>
        /// Converts each axis separately through Module1.agy, with the selector choosing X or Y;
        /// the Y coordinate is converted first. Without an engine it returns (0, 0), which a caller
        /// cannot tell apart from a real result at the origin.
        /// </summary>
        [Category("Object"), Description("Convert logical picture coordinates to the window client area coordinates")]
        public Point LogicToClient(Point crd)
        {
            if (m_pMDraw == null) return new Point(0, 0);
            int y = Module1.agy(m_pMDraw, (int)OBJ_COORD.Y, crd.Y);
            int x = Module1.agy(m_pMDraw, (int)OBJ_COORD.X, crd.X);
            return new Point(x, y);
        }
        [Category("Object"), Description("Convert a logical picture X-coordinate to the window client area coordinate")]
        public int LogicToClientX(int crd)
        {
            return (m_pMDraw != null) ? Module1.agy(m_pMDraw, (int)OBJ_COORD.X, crd) : 0;
        }
        [Category("Object"), Description("Convert a logical picture Y-coordinate to the window client area coordinate")]
        public int LogicToClientY(int crd)
        {
            return (m_pMDraw != null) ? Module1.agy(m_pMDraw, (int)OBJ_COORD.Y, crd) : 0;
        }
        /// <summary>
        /// The reverse direction uses the same Module1.agy call with the INV_X and INV_Y selectors.
        /// Without an engine it also returns (0, 0).
        /// </summary>
        [Category("Object"), Description("Convert a window client area coordinates to logical picture coordinates")]
        public Point ClientToLogic(Point pt)
        {
            if (m_pMDraw == null) return new Point(0, 0);
            int y = Module1.agy(m_pMDraw, (int)OBJ_COORD.INV_Y, pt.Y);
            int x = Module1.agy(m_pMDraw, (int)OBJ_COORD.INV_X, pt.X);
            return new Point(x, y);
        }
        [Category("Object"), Description("Convert a window client area coordinate to logical picture X-coordinate")]
        public int ClientToLogicX(int pos)
        {
            return (m_pMDraw != null) ? Module1.agy(m_pMDraw, (int)OBJ_COORD.INV_X, pos) : 0;
        }
        [Category("Object"), Description("Convert a window client area coordinate to logical picture Y-coordinate")]
        public int ClientToLogicY(int pos)
        {
            return (m_pMDraw != null) ? Module1.agy(m_pMDraw, (int)OBJ_COORD.INV_Y, pos) : 0;
        }
        /// <summary>
        /// The action enum goes to Module1.aez as an int; without an engine the call is ignored.
        /// </summary>
        public void Action(Actions act)
        {
            if (m_pMDraw != null)
                Module1.aez(m_pMDraw, (int)act);
        }
        /// <summary>
        /// Link accessors come as get_/set_ method pairs keyed by LinkIndex, which is passed as an
        /// int. Styles and flags are narrowed to Int16 when written, and each getter has its own
        /// fallback when there is no engine.
        /// </summary>
        public LinkStyle get_LinkStyle(LinkIndex idx)
        {
            return (m_pMDraw != null) ? (WELRONEX.MetaDraw.LinkStyle)Module1.vx(m_pMDraw, (int)idx) : WELRONEX.MetaDraw.LinkStyle.None;
        }
        public void set_LinkStyle(LinkIndex idx, LinkStyle style)
        {
            if (m_pMDraw != null) Module1.xd(m_pMDraw, (int)idx, (Int16)style);
        }
        public float get_LinkWidth(LinkIndex idx)
        {
            return (m_pMDraw != null) ? Module1.vy(m_pMDraw, (int)idx) : 0;
        }
        public void set_LinkWidth(LinkIndex idx, float width)
        {
            if (m_pMDraw != null) Module1.xe(m_pMDraw, (int)idx, width);
        }
        public float get_LinkLength(LinkIndex idx)
        {
            return (m_pMDraw != null) ? Module1.vz(m_pMDraw, (int)idx) : 0;
        }
        public void set_LinkLength(LinkIndex idx, float len)
        {
            if (m_pMDraw != null) Module1.xf(m_pMDraw, (int)idx, len);
        }
        public LinkFlags get_LinkFlags(LinkIndex idx)
        {
            return (m_pMDraw != null) ? (WELRONEX.MetaDraw.LinkFlags)Module1.wa(m_pMDraw, (int)idx) : WELRONEX.MetaDraw.LinkFlags.None;
        }
        public void set_LinkFlags(LinkIndex idx, LinkFlags flags)
        {
            if (m_pMDraw != null) Module1.xg(m_pMDraw, (int)idx, (Int16)flags);
        }
        /// <summary>
        /// Returns ObjHandle.Null without an engine; the setter passes the handle unchanged to aex.
        /// </summary>
        public ObjHandle get_LinkObject(LinkIndex idx)
        {
            return (m_pMDraw != null) ? Module1.aey(m_pMDraw, (int)idx) : ObjHandle.Null;
        }
        public void set_LinkObject(LinkIndex idx, ObjHandle @object)
        {
            if (m_pMDraw != null) Module1.aex(m_pMDraw, (int)idx, @object);
        }
        /// <summary>
        /// Colour goes through rf on read and rg on write, like the other colour members, and reads
        /// Black without an engine.
        /// </summary>
        public Color get_LinkColor(LinkIndex idx)
        {
            return (m_pMDraw != null) ? Module1.rf(Module1.wb(m_pMDraw, (int)idx)) : Color.Black;
        }
        public void set_LinkColor(LinkIndex idx, Color color)
        {
            if (m_pMDraw != null) Module1.xh(m_pMDraw, (int)idx, Module1.rg(color));
        }
        [Category("Links"), Description("Determines a label object associated with the link")]
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ObjHandle LinkLabel
        {
            get
            {
                return (m_pMDraw != null) ? Module1.aeu(m_pMDraw) : ObjHandle.Null;
            }
            set
            {
                if (m_pMDraw != null) Module1.aet(m_pMDraw, value);
            }
        }
        /// <summary>
        /// IndexerName makes the compiled indexer appear to other languages as ObjLinks instead of
        /// Item. The index is narrowed to Int16 and the result cast to ObjHandle; without an engine
        /// it returns ObjHandle.Null.
        /// </summary>
        [IndexerName("ObjLinks"), Category("Links"), Description("Determines the list of links connected to the object")]
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ObjHandle this[int idx]
        {
            get
            {
                return (m_pMDraw != null) ? (ObjHandle)Module1.aew(m_pMDraw, (Int16)idx) : ObjHandle.Null;
            }
        }
        [Category("Links"), Description("Determines the number of links connected to the object")]
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int ObjLinkCount
        {
            get
            {
                return (m_pMDraw != null) ? Module1.aev(m_pMDraw) : 0;
            }
        }
        [Category("Shadow"), Description("Determines object's shadow style")]
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ObjShadow ObjShadow
        {
            get
            {
                return (m_pMDraw != null) ? (ObjShadow)Module1.vt(m_pMDraw) : ObjShadow.None;
            }
            set
            {
                if (m_pMDraw != null) Module1.wz(m_pMDraw, (Int16)value);
            }
        }
        [Category("Shadow"), Description("Determines object's shadow color")]
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color ObjShadowColor
        {
            get
            {
                return (m_pMDraw != null) ? Module1.rf(Module1.vu(m_pMDraw)) : Color.Black;
            }
            set
            {
                if (m_pMDraw != null) Module1.xa(m_pMDraw, Module1.rg(value));
            }
        }
        /// <summary>
        /// Offsets are passed as plain ints with no conversion; ObjShadowOfsY does the same through
        /// vw and xc.
        /// </summary>
        [Category("Shadow"), Description("Determines object's shadow X-offset")]
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int ObjShadowOfsX
        {
            get
            {
                return (m_pMDraw != null) ? Module1.vv(m_pMDraw) : 0;
            }
            set
            {
                if (m_pMDraw != null) Module1.xb(m_pMDraw, value);
            }
        }
        [Category("Shadow"), Description("Determines object's shadow Y-offset")]
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int ObjShadowOfsY
        {
            get
            {
                return (m_pMDraw != null) ? Module1.vw(m_pMDraw) : 0;
            }
            set
            {
                if (m_pMDraw != null) Module1.xc(m_pMDraw, value);
            }
        }
        /// <summary>
        /// Narrowed to Int16 before Module1.aem; reads 0 without an engine, matching DefaultValue.
        /// </summary>
        [Category("Undo"), Description("Determines the number of stored Undo commands")]
        [DefaultValue(0), MDSerializable]
        public int UndoLevels
        {
            get
            {
                return (m_pMDraw != null) ? Module1.aen(m_pMDraw) : 0;
            }
            set
            {
                if (m_pMDraw != null) Module1.aem(m_pMDraw, (Int16)value);
            }
        }
        /// <summary>
        /// Reads true for any non-zero result of Module1.ael and writes 1 or 0 through aek.
        /// </summary>
        [Category("Undo"), Description("Starts/Ends grouping of Undo commands")]
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool UndoGrouping
        {
            get
            {
                return (m_pMDraw != null) ? (Module1.ael(m_pMDraw) != 0) : false;
            }
            set
            {
                if (m_pMDraw != null) Module1.aek(m_pMDraw, (value) ? 1 : 0);
            }
        }
        /// <summary>
        /// Writable. The value is narrowed to Int16 for Module1.aei. RedoAvailable mirrors this
        /// with aeh and aeg.
        /// </summary>
        [Category("Undo"), Description("Returns/Sets the number of undo commands available in the UNDO buffer")]
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int UndoAvailable
        {
            get
            {
                return (m_pMDraw != null) ? Module1.aej(m_pMDraw) : 0;
            }
            set
            {
                if (m_pMDraw != null) Module1.aei(m_pMDraw, (Int16)value);
            }
        }
        [Category("Undo"), Description("Returns/Sets the number of redo commands available in the REDO buffer")]
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int RedoAvailable
        {
            get
            {
                return (m_pMDraw != null) ? Module1.aeh(m_pMDraw) : 0;
            }
            set
            {
                if (m_pMDraw != null) Module1.aeg(m_pMDraw, (Int16)value);
            }
        }
        /// <summary>
        /// Read-only here. The value comes from pszTargetFrame through Module1.rc, or is null
        /// without an engine. WebURLBase does the same with pszObjURLBase.
        /// </summary>
        [Category("Web"), Description("Specifies the name of the frame in which to display the Web document")]
        [DefaultValue(""), MDSerializable]
        public string WebTargetFrame
        {
            get
            {
                return (m_pMDraw != null) ? Module1.rc(m_pMDraw.pszTargetFrame) : null;
            }
        }
        [Category("Web"), Description("Determines URL base that will be added to ObjURL to construct a full URL")]
        [DefaultValue(""), MDSerializable]
        public string WebURLBase
        {
            get
            {
                return (m_pMDraw != null) ? Module1.rc(m_pMDraw.pszObjURLBase) : null;
            }
        }

        #endregion

        #region Transparent Properties

        /// <summary>
        /// The getter always returns null, and the property is hidden from the designer and from
        /// serialization.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override System.Drawing.Image BackgroundImage
        {
            get
            {
                return null;
            }
        }

        #endregion

        /// <summary>
        /// Reset picture to default combination.
        /// </summary>
        public void ResetPicture()
        {
            // Assigns null through the Picture setter, which clears m_pPicMain and calls
            // LoadPicture with null. The designer finds ResetPicture and ShouldSerializePicture by
            // their names.
            Picture = null;
        }

        /// <summary>
        /// Determines whether to serialize the Picture property to
        /// the InitProp stream
        /// </summary>
        /// <returns>True if Picture should be saved</returns>
        public bool ShouldSerializePicture()
        {
            // Returns true only when there is an engine, it has a current picture, and Module1.adx
            // with 0 and DrawingSizes.ALL gives a positive result. A zero or negative result means
            // the property is not written.
            if (m_pMDraw != null && m_pMDraw.pCurrentPicture != null)
            {
                if (Module1.adx(m_pMDraw.pCurrentPicture, 0, DrawingSizes.ALL) > 0)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Reset the temporary picture
        /// </summary>
        public void ResetPictureImage()
        {
            // Goes through the PictureImage setter, so at design time it only clears m_pPicImage,
            // and at run time it loads null.
            PictureImage = null;
        }

        /// <summary>
        /// Determines whether to serialize the PictureImage property to
        /// the InitProp stream
        /// </summary>
        /// <returns>True if PictureImage should be saved</returns>
        public bool ShouldSerializePictureImage()
        {
            // A design-time value of any type other than None is enough. Otherwise the engine's
            // hPicImage must be non-zero and Module1.adx on it must be positive.
            if (m_pPicImage != null && m_pPicImage.Type != PictureType.None)
                return true;
            if (m_pMDraw != null && m_pMDraw.hPicImage != 0 &&
                Module1.adx((UInt32)m_pMDraw.hPicImage, 0, DrawingSizes.ALL) > 0)
                return true;
            return false;
        }

        [Category("Pictures"), Description("Import/Export a picture to/from the MetaDraw control")]
        public MDPicture Picture
        {
            get
            {
                // A cached design-time value wins over the engine. Otherwise each read wraps
                // pCurrentPicture in a new MDPicture, so two reads give two different objects.
                if (m_pPicMain != null) return m_pPicMain;
                if (m_pMDraw != null && m_pMDraw.pCurrentPicture != null)
                    return new MDPicture(m_pMDraw.pCurrentPicture);
                else return null;
            }
            set
            {
                // At design time only non-metafile pictures are cached. A Metafile or EnhMetafile,
                // or any assignment at run time, clears m_pPicMain, and later reads fall back to
                // the engine. The picture is loaded in every case, including null.
                if (this.DesignMode && value != null && value.Type != PictureType.Metafile && 
                    value.Type != PictureType.EnhMetafile)
                    m_pPicMain = value;
                else
                    m_pPicMain = null;
                LoadPicture(value, PictureSource.Picture, PictureType.Default);
            }
        }

        [Category("Pictures"), Description("Specifies the temporary picture"), MDSerializable]
        public MDPicture PictureImage
        {
            get
            {
                if (m_pPicImage != null) return m_pPicImage;
                if (m_pMDraw != null && m_pMDraw.hPicImage != 0)
                    return new MDPicture((uint)m_pMDraw.hPicImage);
                else return null;
            }
            set
            {
                // At design time the value is only cached, not loaded. At run time it is loaded
                // and m_pPicImage is not touched.
                if(this.DesignMode)
                    m_pPicImage = value;
                else
                    LoadPicture(value, PictureSource.PictureImage, PictureType.Default);
            }
        }

        /// <summary>
        /// Write-only. Each assignment is loaded straight into PictureSource.PictureClip with no
        /// design-time handling.
        /// </summary>
        [Category("Pictures"), Description("Determines the part of the main picture"), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public MDPicture PictureClip { set { LoadPicture(value, PictureSource.PictureClip, PictureType.Default); } }
        
        [Category("Pictures"), Description("Specifies the background picture"), DefaultValue(typeof(object), "(None)"), MDSerializable]
        public MDPicture BackPicture
        {
            set
            {
                // Unlike FillPattern and MouseCursor, the background picture is both cached and
                // loaded at design time.
                if (this.DesignMode)
                    m_pPicBack = value;
                LoadPicture(value, PictureSource.BackPicture, PictureType.Default);
            }
        }

        [Category("Pictures"), Description("Specifies the object fill pattern"), DefaultValue(typeof(object), "(None)"), MDSerializable]
        public MDPicture FillPattern
        {
            set
            {
                // At design time the pattern is only cached, and LoadPicture runs only at run
                // time. MouseCursor uses the same split.
                if (this.DesignMode)
                    m_pPicPattern = value;
                else 
                    LoadPicture(value, PictureSource.FillPattern, PictureType.Default);
            }
        }

        [Category("Pictures"), Description("Specifies the user cursor shape"), DefaultValue(typeof(MDPicture), "(None)"), MDSerializable]
        public MDPicture MouseCursor
        {
            set
            {
                if (this.DesignMode)
                    m_pPicCursor = value;
                else 
                    LoadPicture(value, PictureSource.MouseCursor, PictureType.Default);
            }
        }
        /// <summary>
        /// Shows default "About" box.
        /// </summary>
        public void ShowAboutBox()
        {
            // Makes the same call as assigning any value to About.
            if (m_pMDraw != null) Module1.tk(m_pMDraw);
        }
        /// <summary>
        /// Replaces Control.Refresh entirely. Base is not called, so the usual
        /// invalidate-and-update does not happen here, and Module1.adi is the only effect.
        /// </summary>
        public override void Refresh()
        {
            if (m_pMDraw != null) Module1.adi(m_pMDraw);
        }
        /// <summary>
        /// Delete all graphics objects
        /// </summary>
        public void Clear()
        {
            if (m_pMDraw != null) Module1.adh(m_pMDraw);
        }
        /// <summary>
        /// Create and add a new graphics object to existing picture
        /// </summary>
        /// <param name="objType">Type of object to be added.</param>
        public void AddObject(ObjectTypes objType)
        {
            // The second argument is always 0 from this method.
            if (m_pMDraw != null) Module1.adg(m_pMDraw, (int)objType, 0);
        }
        /// <summary>
        /// Delete the graphics object from the picture
        /// </summary>
        /// <param name="obj">A handle to object to be deleted.</param>
        public void RemoveObject(ObjHandle obj)
        {
            if (m_pMDraw != null) Module1.adf(m_pMDraw, obj);
        }
        public void ObjMove(ObjMove move)
        {
            if (m_pMDraw != null) Module1.acy(m_pMDraw, (int)move);
        }
        public void CreateLink(ObjHandle objSrc, ObjHandle objDst, LinkType linkType)
        {
            if (m_pMDraw != null) Module1.acx(m_pMDraw, objSrc, objDst, ((int)linkType));
        }
        public void RotatePicture(RotateType type)
        {
            if (m_pMDraw != null)
                Module1.acv(m_pMDraw, (Int16)type);
        }
        /// <summary>
        /// Returns the Module1.acq result, or 0 without an engine. The level count is narrowed to
        /// Int16, so 70000 becomes 4464.
        /// </summary>
        public int Undo(int levels)
        {
            return (m_pMDraw != null) ? Module1.acq(m_pMDraw, (Int16)levels) : 0;
        }
        /// <summary>
        /// The parameterless form passes one level; Redo() does the same with aco.
        /// </summary>
        public int Undo()
        {
            return (m_pMDraw != null) ? Module1.acq(m_pMDraw, 1) : 0;
        }
        public int Redo(int levels)
        {
            return (m_pMDraw != null) ? Module1.aco(m_pMDraw, (Int16)levels) : 0;
        }
        public int Redo()
        {
            return (m_pMDraw != null) ? Module1.aco(m_pMDraw, 1) : 0;
        }

        /// <summary>
        /// Options are narrowed to Int16; returns 0 without an engine. ArrangeObjects passes its
        /// delta unchanged to ack.
        /// </summary>
        public int ObjectsOverlappedBy(ObjHandle obj, OverlappedFlags options)
        {
            return (m_pMDraw != null) ? Module1.acl(m_pMDraw, obj, (Int16)options) : 0;
        }
        public int ArrangeObjects(int delta)
        {
            return (m_pMDraw != null) ? Module1.ack(m_pMDraw, delta) : 0;
        }
        /// <summary>
        /// Uses the main picture as the source; ReadImageMap below uses the same default.
        /// </summary>
        public string CreateImageMap(string MapName)
        {
            return CreateImageMap(MapName, PictureSource.Picture);
        }

        public int ReadImageMap(Object source, string mapName)
        {
            return ReadImageMap(source, mapName, PictureSource.Picture);
        }
        /// <summary>
        /// Transfers picture data to the Clipboard in the specified format(s)
        /// </summary>
        /// <param name="clbrdMask">A bitwise combination of clipboard data formats</param>
        /// <param name="src">A picture to be transferred</param>
        /// <returns></returns>
        public ClipboardFormat CopyToClipboard(ClipboardFormat clbrdMask, PictureSource src)
        {
            return (m_pMDraw != null) ? (ClipboardFormat)Module1.acj(m_pMDraw, (int)clbrdMask, (int)src) : ClipboardFormat.None;
        }
        /// <summary>
        /// Transfers picture data to the Clipboard in the specified format(s)
        /// </summary>
        /// <param name="clbrdMask">A bitwise combination of clipboard data formats</param>
        public ClipboardFormat CopyToClipboard(ClipboardFormat clbrdMask)
        {
            // Omitting the source copies the main picture.
            return (m_pMDraw != null) ? (ClipboardFormat)Module1.acj(m_pMDraw, (int)clbrdMask, (int)PictureSource.Picture) : ClipboardFormat.None;
        }
        /// <summary>
        /// Transfers picture from the Clipboard to some member
        /// </summary>
        /// <param name="clbrdMask">A format of data to be taken from the clipboard</param>
        /// <param name="dst">A picture to load</param>
        /// <returns>An actual clipboard format of data that was copied</returns>
        public ClipboardFormat PasteFromClipboard(ClipboardFormat clbrdMask, PictureSource dst)
        {
            return (m_pMDraw != null) ? (ClipboardFormat)Module1.aci(m_pMDraw, (int)clbrdMask, (int)dst) : ClipboardFormat.None;
        }
        /// <summary>
        /// Transfers picture from the Clipboard
        /// </summary>
        /// <param name="clbrdMask">A format of data to be taken from the clipboard</param>
        /// <returns>An actual clipboard format of data that was copied</returns>
        public ClipboardFormat PasteFromClipboard(ClipboardFormat clbrdMask)
        {
            // Omitting the destination pastes into PictureClip, a part of the main picture.
            return (m_pMDraw != null) ? (ClipboardFormat)Module1.aci(m_pMDraw, (int)clbrdMask, (int)PictureSource.PictureClip) : ClipboardFormat.None;
        }
        /// <summary>
        /// Transfers picture from some source to some destination buffer
        /// </summary>
        /// <param name="objData">A picture to be loaded or a buffer size in case of reading data in memory</param>
        /// <param name="picDst">A destination buffer</param>
        /// <returns>Status returned by the MetaDraw function</returns>
        public int LoadPicture(object objData, PictureSource picDst)
        {
            // Uses PictureType.Default; the three-argument overload does the work. SavePicture
            // below follows the same pattern.
            return LoadPicture(objData, picDst, PictureType.Default);
        }
        /// <summary>
        /// Saves picture from internal buffer to the external one
        /// </summary>
        /// <param name="objData">A buffer which receives a picture</param>
        /// <param name="picSrc">A source of a picture</param>
        public void SavePicture(object objData, PictureSource picSrc)
        {
            SavePicture(objData, picSrc, PictureType.Default);
        }
        /// <summary>
        /// A path string is opened read-only with FileShare.Read, and a Stream is used as given.
        /// Null or any other type returns without error and without reading anything. The type test
        /// uses GetType() == typeof(String), an exact match.
        /// </summary>
        public void LoadData(object objSource)
        {
            if (objSource != null)
            {
                System.IO.Stream stream;
                bool opened = false;
                if (objSource.GetType() == typeof(String))
                {
                    // FileMode.Open throws when the file does not exist, before any property is
                    // read.
                    stream = new System.IO.FileStream(objSource as String, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read);
                    opened = (stream != null);
                }
                else
                    stream = objSource as System.IO.Stream;
                if (stream != null)
                {
                    try
                    {
                        LoadProperties(stream);
                    }
                    finally
                    {
                        // Only a file opened here is closed, also when the load fails. A Stream
                        // supplied by the caller stays open at its new position.
                        if (opened)
                            stream.Close();
                    }
                }
            }
        }
        /// <summary>
        /// Same dispatch as LoadData. A path is opened with FileMode.Create, which truncates an
        /// existing file, and with FileShare.None, so no other handle can use the file while
        /// SaveProperties writes.
        /// </summary>
        public void SaveData(object objDest)
        {
            if (objDest != null)
            {
                System.IO.Stream stream;
                bool opened = false;
                if (objDest.GetType() == typeof(String))
                {
                    stream = new System.IO.FileStream(objDest as String, System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.None);
                    opened = (stream != null);
                }
                else
                    stream = objDest as System.IO.Stream;
                if (stream != null)
                {
                    try
                    {
                        SaveProperties(stream);
                    }
                    finally
                    {
                        // Only a file opened here is closed, even when saving throws; a caller's
                        // Stream stays open.
                        if (opened)
                            stream.Close();
                    }
                }
            }
        }
        /// <summary>
        /// Takes a raw HDC from the Graphics object for the duration of the export. The finally
        /// block releases it even when Module1.aby throws, because the Graphics cannot be used for
        /// drawing while the HDC is held.
        /// </summary>
        public void ExportDC(Graphics dc)
        {
            if (m_pMDraw != null)
            {
                IntPtr dcHandle = dc.GetHdc();
                try
                {
                    Module1.aby(m_pMDraw, dcHandle.ToInt32());
                }
                finally
                {
                    dc.ReleaseHdc(dcHandle);
                }
            }
        }


        /// <summary>
        /// Passes a caller-owned device context handle unchanged; nothing is acquired or released
        /// here.
        /// </summary>
        public void ExportDC(int dc)
        {
            if (m_pMDraw != null)
                Module1.aby(m_pMDraw, dc);
        }

        #region IEventSink Members

        /// <summary>
        /// The IEventSink callbacks turn engine notifications into .NET events with this control as
        /// sender, building a new args object on each call.
        /// </summary>
        public virtual void _Scroll()
        {
            raise_Scroll(this, new EventArgs());
        }

        public virtual void _Change(ChangeType ChangeType)
        {
            raise_Change(this, new ChangeEventArgs(ChangeType));
        }

        public virtual void _HitObject(int X, int Y)
        {
            raise_HitObject(this, new HitObjectEventArgs(X, Y));
        }

        public virtual void _HitObjectDouble(int X, int Y)
        {
            raise_HitObjectDouble(this, new HitObjectEventArgs(X, Y));
        }

        /// <summary>
        /// State goes out in the args and is copied back after every handler has run, so the caller
        /// sees the last value assigned to args.State. With no handlers, State comes back
        /// unchanged.
        /// </summary>
        public virtual void _OnHotSpot(int X, int Y, ref HotSpot State)
        {
            HotSpotEventArgs args = new HotSpotEventArgs(X, Y, State);
            raise_OnHotSpot(this, args);
            State = args.State;
        }

        /// <summary>
        /// Same round trip as _OnHotSpot: handlers may change args.State, and that value is written
        /// back into the ref parameter.
        /// </summary>
        public virtual void _Export(int Number, ref ExportState State)
        {
            ExportEventArgs args = new ExportEventArgs(Number, State);
            raise_Export(this, args);
            State = args.State;
        }

        #endregion

        #region Scroll Event
        /// <summary>
        /// Backing delegate for Scroll. The explicit add and remove accessors change it, and
        /// raise_Scroll invokes it.
        /// </summary>
        private EventHandler scrollHandlers;

        /// <summary>This event fires when user scrolls the picture</summary>
        public event EventHandler Scroll
        {
            add
            {
                // Delegate.Combine returns a new multicast delegate, so adding the same handler
                // twice makes it run twice.
                scrollHandlers = (EventHandler)Delegate.Combine(scrollHandlers, value);
            }
            remove
            {
                // Delegate.Remove drops the last occurrence of the handler; removing a handler
                // that is absent leaves the list unchanged.
                scrollHandlers = (EventHandler)Delegate.Remove(scrollHandlers, value);
            }
        }

        /// <summary>
        /// Copies the field to a local before the null test, so a handler removed between the test
        /// and the call cannot cause a NullReferenceException. Each raise_ method below uses the
        /// same pattern.
        /// </summary>
        protected void raise_Scroll(object sender, EventArgs e)
        {
            EventHandler event_Scroll = scrollHandlers;
            if (event_Scroll != null)
            {
                event_Scroll(sender, e);
            }
        }

        #endregion

        #region Change Event
        private ChangeEventHandler changeHandlers;

        /// <summary>This event fires to indicate that the picture has been changed</summary>
        public event ChangeEventHandler Change
        {
            add
            {
                changeHandlers = (ChangeEventHandler)Delegate.Combine(changeHandlers, value);
            }
            remove
            {
                changeHandlers = (ChangeEventHandler)Delegate.Remove(changeHandlers, value);
            }
        }

        protected void raise_Change(object sender, ChangeEventArgs e)
        {
            ChangeEventHandler event_Change = changeHandlers;
            if (event_Change != null)
            {
                event_Change(sender, e);
            }
        }

        #endregion

        #region HitObject Event
        private HitObjectEventHandler hitObjectHandlers;

        /// <summary>
        /// This event fires after clicking over objects
        /// </summary>
        public event HitObjectEventHandler HitObject
        {
            add
            {
                hitObjectHandlers = (HitObjectEventHandler)Delegate.Combine(hitObjectHandlers, value);
            }
            remove
            {
                hitObjectHandlers = (HitObjectEventHandler)Delegate.Remove(hitObjectHandlers, value);
            }
        }

        protected void raise_HitObject(object sender, HitObjectEventArgs e)
        {
            HitObjectEventHandler event_HitObject = hitObjectHandlers;
            if (event_HitObject != null)
            {
                event_HitObject(sender, e);
            }
        }

        #endregion

        #region HitObjectDouble Event
        private HitObjectEventHandler hitObjectDoubleHandlers;

        public event HitObjectEventHandler HitObjectDouble
        {
            add
            {
                hitObjectDoubleHandlers = (HitObjectEventHandler)Delegate.Combine(hitObjectDoubleHandlers, value);
            }
            remove
            {
                hitObjectDoubleHandlers = (HitObjectEventHandler)Delegate.Remove(hitObjectDoubleHandlers, value);
            }
        }

        protected void raise_HitObjectDouble(object sender, HitObjectEventArgs e)
        {
            HitObjectEventHandler event_HitObjectDouble = hitObjectDoubleHandlers;
            if (event_HitObjectDouble != null)
            {
                event_HitObjectDouble(sender, e);
            }
        }

        #endregion

        #region OnHotSpot Event
        private HotSpotEventHandler hotSpotHandlers;

        public event HotSpotEventHandler OnHotSpot
        {
            add
            {
                hotSpotHandlers = (HotSpotEventHandler)Delegate.Combine(hotSpotHandlers, value);
            }
            remove
            {
                hotSpotHandlers = (HotSpotEventHandler)Delegate.Remove(hotSpotHandlers, value);
            }
        }

        protected void raise_OnHotSpot(object sender, HotSpotEventArgs e)
        {
            HotSpotEventHandler event_OnHotSpot = hotSpotHandlers;
            if (event_OnHotSpot != null)
            {
                event_OnHotSpot(sender, e);
            }
        }

        #endregion

        #region Export Event
        private ExportEventHandler exportHandlers;

        public event ExportEventHandler Export
        {
            add
            {
                exportHandlers = (ExportEventHandler)Delegate.Combine(exportHandlers, value);
            }
            remove
            {
                exportHandlers = (ExportEventHandler)Delegate.Remove(exportHandlers, value);
            }
        }

        protected void raise_Export(object sender, ExportEventArgs e)
        {
            ExportEventHandler event_Export = exportHandlers;
            if (event_Export != null)
            {
                event_Export(sender, e);
            }
        }

        #endregion

        #region MouseWheel Event
        /// <summary>
        /// A list separate from Control.MouseWheel. Handlers added through this event are stored
        /// here and invoked only by raise_MouseWheel.
        /// </summary>
        private MouseEventHandler mouseWheelHandlers;

        /// <summary>
        /// The new modifier hides Control.MouseWheel, so the list a handler joins depends on the
        /// static type used to subscribe. Through a MetaDraw reference it lands here; through a
        /// Control reference it joins the base event.
        /// </summary>
        public new event MouseEventHandler MouseWheel
        {
            add
            {
                mouseWheelHandlers = (MouseEventHandler)Delegate.Combine(mouseWheelHandlers, value);
            }
            remove
            {
                mouseWheelHandlers = (MouseEventHandler)Delegate.Remove(mouseWheelHandlers, value);
            }
        }

        protected void raise_MouseWheel(object sender, MouseEventArgs e)
        {
            MouseEventHandler event_MouseWheel = this.mouseWheelHandlers;
            if (event_MouseWheel != null)
            {
                event_MouseWheel(sender, e);
            }
        }

        #endregion

    } // class MetaDraw
}
