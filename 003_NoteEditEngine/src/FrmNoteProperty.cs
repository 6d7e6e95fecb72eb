/*
 * Declares the fields of a Windows Forms dialog and its Dispose override. Most fields are
 * controls: one TabControl, nine TabPage fields, and the group boxes, labels, track bars, numeric
 * up-downs, combo boxes, radio buttons, check boxes and buttons whose names share a prefix with
 * those pages. A few plain int and bool fields and two object references hold dialog state.
 * Dispose releases the optional component container first and then hands off to the Form base
 * class.
 */
using System.ComponentModel;
using System.Windows.Forms;
using NoteEditEngine.Notes;

namespace NoteEditEngine
{
    public partial class FrmNoteProperty : System.Windows.Forms.Form
    {
        /// <summary>
        /// Container for non-control components. Dispose only releases it when it is non-null, so
        /// the form must work with this left null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Button ExitBtn;
        /// <summary>
        /// Typed as the UserControl base class, so any UserControl subclass can be stored here.
        /// </summary>
        private UserControl m_pParent;
        private TabPage BorderTab;
        private GroupBox BorderColorGrpBox;
        private TrackBar BorderTransSld;
        private Button BorderColorBtn;
        private Label BorderTransLbl;
        private Label BorderColorLbl;
        private RadioButton SolidBorderRadBtn;
        private RadioButton NoBorderRadBtn;
        private Label BorderLbl;
        private TabPage FillTab;
        private GroupBox FillColorGrpBox;
        private TrackBar FillTransSld;
        private Button FillColorBtn;
        private Label FillTransLbl;
        private Label FillColorLbl;
        private RadioButton SolidRadBtn;
        private RadioButton EmptyRadBtn;
        private Label FillLbl;
        private TabControl ObjPropertyTabCtrl;
        private GroupBox BorderStyleGrpBox;
        private NumericUpDown BorderWidthUpDown;
        private Label BorderWidthLbl;
        private ComboBox EndCapCmb;
        private ComboBox StartCapCmb;
        private GroupBox ArrowStyleGrpBox;
        private Label EndCapLbl;
        private Label StartCapLbl;
        private TabPage ImageTab;
        private Label ImageTransLbl;
        /// <summary>
        /// The image transparency value has both this CustomNumericUpDown and the ImageTransSld
        /// track bar below it; the same TrackBar plus CustomNumericUpDown pairing recurs for the
        /// shadow and transparency fields further down.
        /// </summary>
        private CustomNumericUpDown ImageTransUpDown;
        private TrackBar ImageTransSld;
        private GroupBox ImageRatioGrpBox;
        private CheckBox ImageKeepRatiochkBox;
        private NumericUpDown ImageHeightRatioUpDown;
        private NumericUpDown ImageWidthRatioUpDown;
        private Label ImageWidthRatioLbl;
        private Label ImageHeightRatioLbl;
        private TabPage VideoRatioTab;
        private GroupBox RatioGrpBox;
        private CheckBox KeepRatiochkBox;
        private NumericUpDown HeightRatioUpDown;
        private NumericUpDown WidthRatioUpDown;
        private Label WidthRatioLbl;
        private Label HeightRatioLbl;
        private ComboBox DashTypeCmb;
        private Label DashTypeLbl;
        /// <summary>
        /// Declared with its fully qualified name even though NoteEditEngine.Notes is already
        /// imported, so the short name CNoteObject would resolve the same way.
        /// </summary>
        private NoteEditEngine.Notes.CNoteObject m_curEditNote;
        private TabPage TestingTab;
        private RadioButton ClockWiseBtn;
        private RadioButton CounterClockWiseBtn;
        private NumericUpDown rotateUpDown;
        private TabPage MosaicTab;
        private TrackBar MosaicBlockWidthSld;
        private Label MosaicBlockWidthbl;
        private GroupBox FillGradientGrpBox;
        private Label GradientEndColorLbl;
        private Label GradientStartColorLbl;
        private ComboBox GradientDirectionCmb;
        private ComboBox GradientTypeCmb;
        private Label GradientDirectionLbl;
        private Label GradientTypeLbl;
        private Label GradientDisplayLbl;
        private RadioButton GradientRadBtn;
        private TrackBar FillGradientTransSld;
        private Label FillGradientTransLbl;
        private TabPage TextPaddingTab;
        private GroupBox PaddingGrpBox;
        private NumericUpDown BottomPaddingUpDown;
        private NumericUpDown RightPaddingUpDown;
        private NumericUpDown TopPaddingUpDown;
        private NumericUpDown LeftPaddingUpDown;
        private Label BottomPaddingLbl;
        private Label TopPaddingLbl;
        private Label RightPaddingLbl;
        private Label LeftPaddingLbl;
        private GroupBox ImageSizeGrpBox;
        private NumericUpDown ImageWidthPixelUpDown;
        private NumericUpDown ImageHeightPixelUpDown;
        private Label ImageWidthPixelLbl;
        private Label ImageHeightPixelLbl;
        private GroupBox VideoSizeGrpBox;
        private Label VideoWidthLbl;
        private Label VideoHeightLbl;
        private NumericUpDown VideoHeightUpDown;
        private NumericUpDown VideoWidthUpDown;
        /// <summary>
        /// Two parallel shadow group boxes follow, one with a Txt prefix and one without. Each has
        /// an enable check box, a color button and horizontal offset, vertical offset and blur
        /// values, each held as a TrackBar plus CustomNumericUpDown pair.
        /// </summary>
        private TabPage ShadowTab;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.GroupBox TxtShadowGroupBox;
        private System.Windows.Forms.GroupBox ShadowGroupBox;
        private System.Windows.Forms.TrackBar TxtShadowHOffsetBar;
        private System.Windows.Forms.Label TxtShadowBlurLbl;
        private System.Windows.Forms.Label TxtShadowColorLbl;
        private System.Windows.Forms.Label TxtShadowVOffsetLbl;
        private System.Windows.Forms.TrackBar TxtShadowVOffsetBar;
        private System.Windows.Forms.TrackBar TxtShadowBlurBar;
        private CustomNumericUpDown TxtShadowHOffsetUpDown;
        private CustomNumericUpDown TxtShadowVOffsetUpDown;
        private CustomNumericUpDown TxtShadowBlurUpDown;
        private System.Windows.Forms.Label TxtShadowHOffsetLbl;
        private System.Windows.Forms.CheckBox TxtShadowEnableBox;
        private System.Windows.Forms.Button TxtShadowColorBtn;
        private System.Windows.Forms.Button ShadowColorBtn;
        private System.Windows.Forms.CheckBox ShadowEnableBox;
        private CustomNumericUpDown ShadowHOffsetUpDown;
        private System.Windows.Forms.Label ShadowVOffsetLbl;
        private System.Windows.Forms.TrackBar ShadowHOffsetBar;
        private System.Windows.Forms.Label ShadowHOffsetLbl;
        private CustomNumericUpDown ShadowVOffsetUpDown;
        private System.Windows.Forms.Label ShadowColorLbl;
        private System.Windows.Forms.TrackBar ShadowBlurBar;
        private CustomNumericUpDown ShadowBlurUpDown;
        private System.Windows.Forms.Label ShadowBlurLbl;
        private System.Windows.Forms.TrackBar ShadowVOffsetBar;
        private TabPage TextOutlineTab;
        private GroupBox TextOutlineStyleGrpBox;
        private ComboBox TextOutlineDashTypeCmb;
        private Label TextOutlineDashTypeLbl;
        private NumericUpDown TextOutlineWidthUpDown;
        private Label TextOutlineWidthLbl;
        private GroupBox TextOutlineColorGrpBox;
        private TrackBar TextOutlineTransSld;
        private Button TextOutlineColorBtn;
        private Label TextOutlineTransLbl;
        private Label TextOutlineColorLbl;
        private RadioButton SolidTextOutlineRadBtn;
        private RadioButton NoTextOutlineRadBtn;
        private Label TextOutlineLbl;
        /// <summary>
        /// Alpha controls for both shadow groups, following the same TrackBar plus
        /// CustomNumericUpDown pairing as the other shadow values.
        /// </summary>
        private TrackBar ShadowAlphaBar;
        private CustomNumericUpDown ShadowAlphaUpDown;
        private Label ShadowAlphaLbl;
        private TrackBar TxtShadowAlphaBar;
        private CustomNumericUpDown TxtShadowAlphaUpDown;
        private Label TxtShadowAlphaLbl;

        /// <summary>
        /// Each of these five shares its name prefix with a TrackBar above: FillTransSld,
        /// FillGradientTransSld, BorderTransSld, TextOutlineTransSld and MosaicBlockWidthSld.
        /// </summary>
        private CustomNumericUpDown FillTransUpDown;
        private CustomNumericUpDown FillGradientTransUpDown;
        private CustomNumericUpDown BorderTransUpDown;
        private CustomNumericUpDown TextOutlineTransUpDown;
        private CustomNumericUpDown MosaicBlockWidthUpDown;
        /// <summary>
        /// Seven background labels, one per tab page name (Fill, Border, Image, Mosaic,
        /// TextPadding, Shadow, TextOutline). VideoRatioTab and TestingTab have no matching label.
        /// </summary>
        private Label lFillTabBG;
        private Label lBorderTabBG;
        private Label lImageTabBG;
        private Label lMosaicTabBG;
        private Label lTextPaddingTabBG;
        private Label lShadowTabBG;
        private Label lTextOutlineTabBG;

        /// <summary>
        /// As a class field with no initializer, this starts at 0 until assigned.
        /// </summary>
        private int m_nCurPos;

        /// <summary>
        /// Starts at 0 until assigned, which is also the index of the first page in a TabControl.
        /// </summary>
        private int m_nDefaultTab;
        /// <summary>
        /// Starts as false. Any code that reads it before assigning it sees false.
        /// </summary>
        private bool m_bInitialUIValue;
        /// <summary>
        /// Starts as false, like the flag above.
        /// </summary>
        private bool m_bChangingImageSize;
        private PowerPointColorPickerDropDown m_PPTColorPickerDropDown;

        /// <summary>
        /// Standard Windows Forms dispose pattern: disposing is true for an explicit Dispose call
        /// and false when called from the finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed objects are released only on the disposing path, because during finalization
            // they may already have been collected; the null check covers a form that never
            // created a container.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Must run on both paths so that Form releases its own window handle and child
            // controls; skipping it would leak those resources.
            base.Dispose(disposing);
        }
    }
}
