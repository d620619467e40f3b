using C1.Win.C1Command;
using System;

using System.Windows.Forms;
using belnofen.rgp30.designer.Controls;

namespace belnofen.rgp30.designer.Windows
{
    public partial class FMain : FBase
    {
        #region - Fields -
        /// <summary>
        /// Menu items and toolbar buttons share one Click handler per command, so the behaviour of
        /// each command is changed in one place for both.
        /// </summary>
        private MenuStrip menuStrip;
        private ToolStripMenuItem fileFToolStripMenuItem;
        private ToolStripMenuItem newNToolStripMenuItem;
        private ToolStripMenuItem openOToolStripMenuItem;
        private ToolStripMenuItem saveSToolStripMenuItem;
        private ToolStripMenuItem saveAsAToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem importIToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem exitXToolStripMenuItem;
        private ToolStripMenuItem editEToolStripMenuItem;
        private ToolStripMenuItem undoUToolStripMenuItem;
        private ToolStripMenuItem redoBToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripMenuItem cutTToolStripMenuItem;
        private ToolStripMenuItem copyCToolStripMenuItem;
        private ToolStripMenuItem pastePToolStripMenuItem;
        private ToolStripMenuItem deleteDToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripMenuItem selectAllLToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripMenuItem groupGToolStripMenuItem;
        private ToolStripMenuItem groupEToolStripMenuItem;
        private ToolStripMenuItem unGroupUToolStripMenuItem;
        private ToolStripMenuItem orderOToolStripMenuItem;
        private ToolStripMenuItem bringToFrontToolStripMenuItem;
        private ToolStripMenuItem sendToBackToolStripMenuItem;
        private ToolStripMenuItem alignToolStripMenuItem;
        /// <summary>
        /// Lefts, centers, rights, tops, middles, bottoms and fit-to-grid, plus the six align
        /// buttons and the fit-to-grid button, all go to alignToolStripMenuItem_Click. That handler
        /// has to tell them apart by sender, so replacing one of these items means updating that
        /// check.
        /// </summary>
        private ToolStripMenuItem leftsToolStripMenuItem;
        private ToolStripMenuItem centersToolStripMenuItem;
        private ToolStripMenuItem rightsToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripMenuItem topsToolStripMenuItem;
        private ToolStripMenuItem middlesToolStripMenuItem;
        private ToolStripMenuItem bottomsToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripMenuItem fitToGridToolStripMenuItem;
        private ToolStripMenuItem spacingToolStripMenuItem;
        /// <summary>
        /// Both spacing items and both spacing buttons share spacingEqualToolStripMenuItem_Click,
        /// which picks the direction from the sender.
        /// </summary>
        private ToolStripMenuItem makeHorizontalSpacingEqualToolStripMenuItem;
        private ToolStripMenuItem makeVerticalSpacingEqualToolStripMenuItem;
        private ToolStripMenuItem rotateFlipRToolStripMenuItem;
        private ToolStripMenuItem rotateToolStripMenuItem;
        private ToolStripMenuItem flipToolStripMenuItem;
        private ToolStripMenuItem viewVToolStripMenuItem;
        private ToolStripMenuItem perspectivePToolStripMenuItem;
        /// <summary>
        /// The six perspective items start checked and use CheckOnClick. They all report to one
        /// CheckedChanged handler, so it fires on every user toggle and on any check set from code.
        /// </summary>
        private ToolStripMenuItem perspectivePprojectExploereJToolStripMenuItem;
        private ToolStripMenuItem perspectivePpartsBoxBToolStripMenuItem;
        private ToolStripMenuItem perspectivePartsListLToolStripMenuItem;
        private ToolStripMenuItem perspectivePropertyPToolStripMenuItem;
        private ToolStripMenuItem perspectiveOutputOToolStripMenuItem;
        private ToolStripMenuItem perspectiveAddressListAToolStripMenuItem;
        private ToolStripMenuItem toolBarSToolStripMenuItem;
        /// <summary>
        /// The five toolbar items also start checked with CheckOnClick and share
        /// toolBarToolStripMenuItem_Click. Their initial checked state matches the five tool
        /// strips, which are all visible at start.
        /// </summary>
        private ToolStripMenuItem toolBarStandardSToolStripMenuItem;
        private ToolStripMenuItem toolBarEditEToolStripMenuItem;
        private ToolStripMenuItem toolBarToolTToolStripMenuItem;
        private ToolStripMenuItem toolBarPartsStatePToolStripMenuItem;
        private ToolStripMenuItem toolBarWindowWToolStripMenuItem;
        private ToolStripMenuItem toolTToolStripMenuItem;
        private ToolStripMenuItem errorCheckCToolStripMenuItem;
        /// <summary>
        /// The menu item and toolStripButtonInfo both run toolStripButtonInfo_Click, so that
        /// handler must not depend on its sender being a button.
        /// </summary>
        private ToolStripMenuItem InfoToolStripMenuItem;
        private ToolStripMenuItem compareToolStripMenuItem;
        private ToolStripMenuItem buildBToolStripMenuItem;
        private ToolStripMenuItem transferTToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem previewPToolStripMenuItem;
        private ToolStripMenuItem symbolSToolStripMenuItem;
        private ToolStripMenuItem userAccountUToolStripMenuItem;
        private ToolStripMenuItem referenceRToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem preferenceOToolStripMenuItem;
        private ToolStripMenuItem rgp30toolStripMenuItem;
        private ToolStripMenuItem windowWToolStripMenuItem;
        private ToolStripMenuItem allHideHToolStripMenuItem;
        private ToolStripMenuItem allShowSToolStripMenuItem;
        private ToolStripMenuItem resetLayoutRToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator23;
        private ToolStripMenuItem helpHToolStripMenuItem;
        private ToolStripMenuItem versionInformationAToolStripMenuItem;
        /// <summary>
        /// Public, so code outside this form can reach it. It sits in the Help menu next to the
        /// version entry.
        /// </summary>
        public ToolStripMenuItem tESTToolStripMenuItem;
        private ToolStripMenuItem debugToolStripMenuItem;
        private ToolStripMenuItem saveLayoutToolStripMenuItem;
        private ToolStripMenuItem restoreLayoutToolStripMenuItem1;
        private ToolStripMenuItem showLogToolStripMenuItem;
        private ToolStripMenuItem stringTableToolStripMenuItem;
        private ToolStripMenuItem mnuPictureTable;
        /// <summary>
        /// Public and shown as text only, inside the debug menu next to the layout save, layout
        /// restore and log entries.
        /// </summary>
        public ToolStripMenuItem tsMnuAnaParts;
        private StatusStrip statusStrip;
        private ToolStripStatusLabel toolStripStatusLabel;
        /// <summary>
        /// Built with the components container as its owner, so it is disposed together with the
        /// form.
        /// </summary>
        private C1DockingManager c1DockingManager;
        private ToolStripStatusLabel toolStripStatusLabelProjectFilePath;
        private ToolStripStatusLabel toolStripStatusLabelMemory;
        private System.Windows.Forms.Panel panel;
        private C1DockingTab c1DockingTabMain;
        private C1CommandDock c1CommandDockMain;
        private C1CommandDock c1CommandDockBottom;
        private C1DockingTab c1DockingTabBottomCenter;
        /// <summary>
        /// Each tab page closes with CloseTabBehavior.Hide, so closing one only hides it. All of
        /// them report to c1DockingTabPage_TabVisibleChanged, which lets the perspective checks
        /// follow the pages.
        /// </summary>
        private C1DockingTabPage c1DockingTabPageOutput;
        /// <summary>
        /// LinkDoubleClicked and AddressDoubleClicked pass a string to the form rather than an
        /// object.
        /// </summary>
        private UVOutput uvOutput;
        private C1DockingTabPage c1DockingTabPageAddressList;
        private UVAddressList uvAddressList;
        private C1CommandDock c1CommandDockLeft;
        private C1DockingTab c1DockingTabLeft;
        private C1DockingTabPage c1DockingTabPageProjectExplorer;
        /// <summary>
        /// Project tree events carry node keys as strings. Remove and move pass a string array, so
        /// one event can cover several nodes.
        /// </summary>
        private UVProjectExplorer uvProjectExplorer;
        private C1DockingTabPage c1DockingTabPagePartsBox;
        private UVPartsBox uvPartsBox;
        private C1CommandDock c1CommandDockRight;
        private C1DockingTab c1DockingTabTopRight;
        private C1DockingTabPage c1DockingTabPagePartsList;
        /// <summary>
        /// AfterSelect passes a string array, because more than one part can be selected.
        /// </summary>
        private UVPartsList uvPartsList;
        private C1DockingTab c1DockingTabBottomRight;
        private C1DockingTabPage c1DockingTabPageProperty;
        /// <summary>
        /// PropertyValueChanged is hooked here, so edits made in the grid go back through the form.
        /// </summary>
        private PropertyGrid propertyGrid;
        private ToolStrip toolStripEdit;
        private ToolStripLabel toolStripLabelEdit;
        private ToolStripButton toolStripButtonUndo;
        private ToolStripButton toolStripButtonRedo;
        private ToolStripSeparator toolStripSeparator10;
        private ToolStripButton toolStripButtonCut;
        private ToolStripButton toolStripButtonCopy;
        private ToolStripButton toolStripButtonPaste;
        private ToolStripButton toolStripButtonDelete;
        private ToolStripSeparator toolStripSeparator13;
        private ToolStripButton toolStripButtonSelectAll;
        private ToolStripSeparator toolStripSeparator14;
        private ToolStripButton toolStripButtonGroup;
        private ToolStripButton toolStripButtonUnGroup;
        private ToolStripSeparator toolStripSeparator15;
        private ToolStripButton toolStripButtonBringToFront;
        private ToolStripButton toolStripButtonSendToBack;
        private ToolStripSeparator toolStripSeparator16;
        private ToolStripButton toolStripButtonAlignLefts;
        private ToolStripButton toolStripButtonAlignCenters;
        private ToolStripButton toolStripButtonAlignRights;
        private ToolStripButton toolStripButtonAlignTops;
        private ToolStripButton toolStripButtonAlignMiddles;
        private ToolStripButton toolStripButtonAlignBottoms;
        private ToolStripSeparator toolStripSeparator17;
        private ToolStripButton toolStripButtonAlignFitToGrid;
        private ToolStripSeparator toolStripSeparator18;
        private ToolStripButton toolStripButtonMakeHorizontalSpaceingEqual;
        private ToolStripButton toolStripButtonMakeVerticalSpaceingEqual;
        private ToolStripSeparator toolStripSeparator12;
        private ToolStripButton toolStripButtonRotate;
        private ToolStripButton toolStripButtonFlip;
        private ToolStripSeparator toolStripSeparator19;
        private ToolStripButton toolStripButtonZoomReset;
        private ToolStripButton toolStripButtonZoomIn;
        /// <summary>
        /// Zoom runs from 10 to 300 in steps of 10 and starts at 100. Any value set from code must
        /// stay inside that range or the control rejects it.
        /// </summary>
        private Controls.ToolStripNumericUpDown toolStripNumericUpDownZoomSize;
        private ToolStripLabel toolStripLabel1;
        private ToolStripButton toolStripButtonZoomOut;
        private ToolStripPanel toolStripPanel;
        private ToolStrip toolStripPartsState;
        private ToolStripLabel toolStripLabelPartsState;
        /// <summary>
        /// There are sixteen state buttons, 0 to 9 and A to F. They all start unchecked and share
        /// toolStripRadioButtonPartsState_CheckChanged, so the handler gets one call for each
        /// button whose state changes.
        /// </summary>
        private Controls.ToolStripRadioButton toolStripRadioButtonPartsState0;
        private Controls.ToolStripRadioButton toolStripRadioButtonPartsState1;
        private Controls.ToolStripRadioButton toolStripRadioButtonPartsState2;
        private Controls.ToolStripRadioButton toolStripRadioButtonPartsState3;
        private Controls.ToolStripRadioButton toolStripRadioButtonPartsState4;
        private Controls.ToolStripRadioButton toolStripRadioButtonPartsState5;
        private Controls.ToolStripRadioButton toolStripRadioButtonPartsState6;
        private Controls.ToolStripRadioButton toolStripRadioButtonPartsState7;
        private Controls.ToolStripRadioButton toolStripRadioButtonPartsState8;
        private Controls.ToolStripRadioButton toolStripRadioButtonPartsState9;
        private Controls.ToolStripRadioButton toolStripRadioButtonPartsStateA;
        private Controls.ToolStripRadioButton toolStripRadioButtonPartsStateB;
        private Controls.ToolStripRadioButton toolStripRadioButtonPartsStateC;
        private Controls.ToolStripRadioButton toolStripRadioButtonPartsStateD;
        private Controls.ToolStripRadioButton toolStripRadioButtonPartsStateE;
        private Controls.ToolStripRadioButton toolStripRadioButtonPartsStateF;
        private ToolStripSeparator toolStripSeparator22;
        private ToolStripLabel toolStripLabel2;
        /// <summary>
        /// KeyDown and KeyPress are both hooked. KeyPress can filter characters while KeyDown
        /// handles keys such as Enter.
        /// </summary>
        private ToolStripTextBox toolStripTextBoxPartsStateValue;
        /// <summary>
        /// This strip and the others are added to toolStripPanel, not to the form. Their order
        /// there sets the initial row placement.
        /// </summary>
        private ToolStrip toolStripWindow;
        private ToolStripLabel toolStripLabelWindow;
        private ToolStripButton toolStripButtonAllHide;
        private ToolStripButton toolStripButtonAllShow;
        private ToolStripButton toolStripButtonResetLayout;
        private ToolStrip toolStripStandard;
        private ToolStripLabel toolStripLabelStandard;
        private ToolStripButton toolStripButtonNew;
        private ToolStripButton toolStripButtonOpen;
        private ToolStripButton toolStripButtonSave;
        private ToolStripButton toolStripButtonSaveAs;
        private ToolStripSeparator toolStripSeparator11;
        private ToolStripButton toolStripButtonImport;
        private ToolStrip toolStripTool;
        private ToolStripLabel toolStripLabelTool;
        private ToolStripButton toolStripButtonErrorCheck;
        private ToolStripButton toolStripButtonCompare;
        private ToolStripButton toolStripButtonInfo;
        private ToolStripButton toolStripButtonBuild;
        private ToolStripButton toolStripButtonTransfer;
        private ToolStripSeparator toolStripSeparator20;
        private ToolStripButton toolStripButtonPreview;
        private ToolStripButton toolStripButtonSymbol;
        private ToolStripButton toolStripButtonUserAccounts;
        private ToolStripButton toolStripButtonStringTable;
        private ToolStripButton toolStripButtonCrossReference;
        private ToolStripSeparator toolStripSeparator21;
        private ToolStripButton toolStripButtonPreference;
        /// <summary>
        /// These dialogs are set up only from the form's resources, so filters and titles live in
        /// the resource file.
        /// </summary>
        private OpenFileDialog dlgOpen;
        private SaveFileDialog dlgSave;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Ticks once a second. It is owned by the components container, and it only ticks after it
        /// is started.
        /// </summary>
        private System.Windows.Forms.Timer tmr;
        internal ToolStripDropDownButton toolStripDropDown;
        private ToolStripMenuItem mnuExpression;
        private ToolStripButton tbtnExpression;
        private ToolStripButton tsbtnPictureTable;
        #endregion

        #region - Initialize -
        /// <summary>
        /// This method is called from the constructor to create and initialize the form controls.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FMain));
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.fileFToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newNToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openOToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveSToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsAToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.importIToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.exitXToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editEToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.undoUToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.redoBToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.cutTToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyCToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pastePToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteDToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.selectAllLToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.groupGToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.groupEToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.unGroupUToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.orderOToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bringToFrontToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sendToBackToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.alignToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.leftsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.centersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rightsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.topsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.middlesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bottomsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.fitToGridToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.spacingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.makeHorizontalSpacingEqualToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.makeVerticalSpacingEqualToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rotateFlipRToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rotateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.flipToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewVToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.perspectivePToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.perspectivePprojectExploereJToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.perspectivePpartsBoxBToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.perspectivePartsListLToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.perspectivePropertyPToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.perspectiveOutputOToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.perspectiveAddressListAToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolBarSToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolBarStandardSToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolBarEditEToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolBarToolTToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolBarPartsStatePToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolBarWindowWToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.errorCheckCToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.InfoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.compareToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.buildBToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.transferTToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.previewPToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.symbolSToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuExpression = new System.Windows.Forms.ToolStripMenuItem();
            this.userAccountUToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stringTableToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPictureTable = new System.Windows.Forms.ToolStripMenuItem();
            this.referenceRToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.preferenceOToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rgp30toolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.windowWToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.allHideHToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.allShowSToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.resetLayoutRToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator23 = new System.Windows.Forms.ToolStripSeparator();
            this.helpHToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.versionInformationAToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tESTToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.debugToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveLayoutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.restoreLayoutToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.showLogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsMnuAnaParts = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelProjectFilePath = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelMemory = new System.Windows.Forms.ToolStripStatusLabel();
            this.c1DockingManager = new C1.Win.C1Command.C1DockingManager(this.components);
            this.panel = new System.Windows.Forms.Panel();
            this.c1CommandDockMain = new C1.Win.C1Command.C1CommandDock();
            this.c1DockingTabMain = new C1.Win.C1Command.C1DockingTab();
            this.c1CommandDockBottom = new C1.Win.C1Command.C1CommandDock();
            this.c1DockingTabBottomCenter = new C1.Win.C1Command.C1DockingTab();
            this.c1DockingTabPageOutput = new C1.Win.C1Command.C1DockingTabPage();
            this.uvOutput = new belnofen.rgp30.designer.Controls.UVOutput();
            this.c1DockingTabPageAddressList = new C1.Win.C1Command.C1DockingTabPage();
            this.uvAddressList = new belnofen.rgp30.designer.Controls.UVAddressList();
            this.c1CommandDockLeft = new C1.Win.C1Command.C1CommandDock();
            this.c1DockingTabLeft = new C1.Win.C1Command.C1DockingTab();
            this.c1DockingTabPageProjectExplorer = new C1.Win.C1Command.C1DockingTabPage();
            this.uvProjectExplorer = new belnofen.rgp30.designer.Controls.UVProjectExplorer();
            this.c1DockingTabPagePartsBox = new C1.Win.C1Command.C1DockingTabPage();
            this.uvPartsBox = new belnofen.rgp30.designer.Controls.UVPartsBox();
            this.c1CommandDockRight = new C1.Win.C1Command.C1CommandDock();
            this.c1DockingTabTopRight = new C1.Win.C1Command.C1DockingTab();
            this.c1DockingTabPagePartsList = new C1.Win.C1Command.C1DockingTabPage();
            this.uvPartsList = new belnofen.rgp30.designer.Controls.UVPartsList();
            this.c1DockingTabBottomRight = new C1.Win.C1Command.C1DockingTab();
            this.c1DockingTabPageProperty = new C1.Win.C1Command.C1DockingTabPage();
            this.propertyGrid = new System.Windows.Forms.PropertyGrid();
            this.toolStripEdit = new System.Windows.Forms.ToolStrip();
            this.toolStripLabelEdit = new System.Windows.Forms.ToolStripLabel();
            this.toolStripButtonUndo = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonRedo = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonCut = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonCopy = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonPaste = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonDelete = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonSelectAll = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonGroup = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonUnGroup = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonBringToFront = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonSendToBack = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator16 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonAlignLefts = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonAlignCenters = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonAlignRights = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonAlignTops = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonAlignMiddles = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonAlignBottoms = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator17 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonAlignFitToGrid = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator18 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonMakeHorizontalSpaceingEqual = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonMakeVerticalSpaceingEqual = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonRotate = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonFlip = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator19 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonZoomReset = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonZoomIn = new System.Windows.Forms.ToolStripButton();
            this.toolStripNumericUpDownZoomSize = new belnofen.rgp30.designer.Controls.ToolStripNumericUpDown();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripButtonZoomOut = new System.Windows.Forms.ToolStripButton();
            this.toolStripPanel = new System.Windows.Forms.ToolStripPanel();
            this.toolStripPartsState = new System.Windows.Forms.ToolStrip();
            this.toolStripLabelPartsState = new System.Windows.Forms.ToolStripLabel();
            this.toolStripRadioButtonPartsState0 = new belnofen.rgp30.designer.Controls.ToolStripRadioButton();
            this.toolStripRadioButtonPartsState1 = new belnofen.rgp30.designer.Controls.ToolStripRadioButton();
            this.toolStripRadioButtonPartsState2 = new belnofen.rgp30.designer.Controls.ToolStripRadioButton();
            this.toolStripRadioButtonPartsState3 = new belnofen.rgp30.designer.Controls.ToolStripRadioButton();
            this.toolStripRadioButtonPartsState4 = new belnofen.rgp30.designer.Controls.ToolStripRadioButton();
            this.toolStripRadioButtonPartsState5 = new belnofen.rgp30.designer.Controls.ToolStripRadioButton();
            this.toolStripRadioButtonPartsState6 = new belnofen.rgp30.designer.Controls.ToolStripRadioButton();
            this.toolStripRadioButtonPartsState7 = new belnofen.rgp30.designer.Controls.ToolStripRadioButton();
            this.toolStripRadioButtonPartsState8 = new belnofen.rgp30.designer.Controls.ToolStripRadioButton();
            this.toolStripRadioButtonPartsState9 = new belnofen.rgp30.designer.Controls.ToolStripRadioButton();
            this.toolStripRadioButtonPartsStateA = new belnofen.rgp30.designer.Controls.ToolStripRadioButton();
            this.toolStripRadioButtonPartsStateB = new belnofen.rgp30.designer.Controls.ToolStripRadioButton();
            this.toolStripRadioButtonPartsStateC = new belnofen.rgp30.designer.Controls.ToolStripRadioButton();
            this.toolStripRadioButtonPartsStateD = new belnofen.rgp30.designer.Controls.ToolStripRadioButton();
            this.toolStripRadioButtonPartsStateE = new belnofen.rgp30.designer.Controls.ToolStripRadioButton();
            this.toolStripRadioButtonPartsStateF = new belnofen.rgp30.designer.Controls.ToolStripRadioButton();
            this.toolStripSeparator22 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripTextBoxPartsStateValue = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripWindow = new System.Windows.Forms.ToolStrip();
            this.toolStripLabelWindow = new System.Windows.Forms.ToolStripLabel();
            this.toolStripButtonAllHide = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonAllShow = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonResetLayout = new System.Windows.Forms.ToolStripButton();
            this.toolStripStandard = new System.Windows.Forms.ToolStrip();
            this.toolStripLabelStandard = new System.Windows.Forms.ToolStripLabel();
            this.toolStripButtonNew = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonOpen = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonSave = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonSaveAs = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonImport = new System.Windows.Forms.ToolStripButton();
            this.toolStripTool = new System.Windows.Forms.ToolStrip();
            this.toolStripLabelTool = new System.Windows.Forms.ToolStripLabel();
            this.toolStripButtonErrorCheck = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonInfo = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonCompare = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonBuild = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonTransfer = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator20 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonPreview = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonSymbol = new System.Windows.Forms.ToolStripButton();
            this.tbtnExpression = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonUserAccounts = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonStringTable = new System.Windows.Forms.ToolStripButton();
            this.tsbtnPictureTable = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonCrossReference = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator21 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonPreference = new System.Windows.Forms.ToolStripButton();
            this.dlgOpen = new System.Windows.Forms.OpenFileDialog();
            this.dlgSave = new System.Windows.Forms.SaveFileDialog();
            this.tmr = new System.Windows.Forms.Timer(this.components);
            this.menuStrip.SuspendLayout();
            this.statusStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1DockingManager)).BeginInit();
            this.panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandDockMain)).BeginInit();
            this.c1CommandDockMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1DockingTabMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandDockBottom)).BeginInit();
            this.c1CommandDockBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1DockingTabBottomCenter)).BeginInit();
            this.c1DockingTabBottomCenter.SuspendLayout();
            this.c1DockingTabPageOutput.SuspendLayout();
            this.c1DockingTabPageAddressList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandDockLeft)).BeginInit();
            this.c1CommandDockLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1DockingTabLeft)).BeginInit();
            this.c1DockingTabLeft.SuspendLayout();
            this.c1DockingTabPageProjectExplorer.SuspendLayout();
            this.c1DockingTabPagePartsBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandDockRight)).BeginInit();
            this.c1CommandDockRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1DockingTabTopRight)).BeginInit();
            this.c1DockingTabTopRight.SuspendLayout();
            this.c1DockingTabPagePartsList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1DockingTabBottomRight)).BeginInit();
            this.c1DockingTabBottomRight.SuspendLayout();
            this.c1DockingTabPageProperty.SuspendLayout();
            this.toolStripEdit.SuspendLayout();
            this.toolStripPanel.SuspendLayout();
            this.toolStripPartsState.SuspendLayout();
            this.toolStripWindow.SuspendLayout();
            this.toolStripStandard.SuspendLayout();
            this.toolStripTool.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileFToolStripMenuItem,
            this.editEToolStripMenuItem,
            this.viewVToolStripMenuItem,
            this.toolTToolStripMenuItem,
            this.windowWToolStripMenuItem,
            this.helpHToolStripMenuItem,
            this.debugToolStripMenuItem});
            resources.ApplyResources(this.menuStrip, "menuStrip");
            this.menuStrip.Name = "menuStrip";
            // 
            // fileFToolStripMenuItem
            // 
            this.fileFToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newNToolStripMenuItem,
            this.openOToolStripMenuItem,
            this.saveSToolStripMenuItem,
            this.saveAsAToolStripMenuItem,
            this.toolStripSeparator1,
            this.importIToolStripMenuItem,
            this.toolStripSeparator2,
            this.exitXToolStripMenuItem});
            this.fileFToolStripMenuItem.Name = "fileFToolStripMenuItem";
            resources.ApplyResources(this.fileFToolStripMenuItem, "fileFToolStripMenuItem");
            // 
            // newNToolStripMenuItem
            // 
            resources.ApplyResources(this.newNToolStripMenuItem, "newNToolStripMenuItem");
            this.newNToolStripMenuItem.Name = "newNToolStripMenuItem";
            this.newNToolStripMenuItem.Click += new System.EventHandler(this.newNToolStripMenuItem_Click);
            // 
            // openOToolStripMenuItem
            // 
            resources.ApplyResources(this.openOToolStripMenuItem, "openOToolStripMenuItem");
            this.openOToolStripMenuItem.Name = "openOToolStripMenuItem";
            this.openOToolStripMenuItem.Click += new System.EventHandler(this.openOToolStripMenuItem_Click);
            // 
            // saveSToolStripMenuItem
            // 
            resources.ApplyResources(this.saveSToolStripMenuItem, "saveSToolStripMenuItem");
            this.saveSToolStripMenuItem.Name = "saveSToolStripMenuItem";
            this.saveSToolStripMenuItem.Click += new System.EventHandler(this.saveSToolStripMenuItem_Click);
            // 
            // saveAsAToolStripMenuItem
            // 
            resources.ApplyResources(this.saveAsAToolStripMenuItem, "saveAsAToolStripMenuItem");
            this.saveAsAToolStripMenuItem.Name = "saveAsAToolStripMenuItem";
            this.saveAsAToolStripMenuItem.Click += new System.EventHandler(this.saveAsAToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // importIToolStripMenuItem
            // 
            resources.ApplyResources(this.importIToolStripMenuItem, "importIToolStripMenuItem");
            this.importIToolStripMenuItem.Name = "importIToolStripMenuItem";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // exitXToolStripMenuItem
            // 
            resources.ApplyResources(this.exitXToolStripMenuItem, "exitXToolStripMenuItem");
            this.exitXToolStripMenuItem.Name = "exitXToolStripMenuItem";
            this.exitXToolStripMenuItem.Click += new System.EventHandler(this.exitXToolStripMenuItem_Click);
            // 
            // editEToolStripMenuItem
            // 
            this.editEToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.undoUToolStripMenuItem,
            this.redoBToolStripMenuItem,
            this.toolStripSeparator5,
            this.cutTToolStripMenuItem,
            this.copyCToolStripMenuItem,
            this.pastePToolStripMenuItem,
            this.deleteDToolStripMenuItem,
            this.toolStripSeparator6,
            this.selectAllLToolStripMenuItem,
            this.toolStripSeparator7,
            this.groupGToolStripMenuItem,
            this.orderOToolStripMenuItem,
            this.alignToolStripMenuItem,
            this.spacingToolStripMenuItem,
            this.rotateFlipRToolStripMenuItem});
            this.editEToolStripMenuItem.Name = "editEToolStripMenuItem";
            resources.ApplyResources(this.editEToolStripMenuItem, "editEToolStripMenuItem");
            // 
            // undoUToolStripMenuItem
            // 
            resources.ApplyResources(this.undoUToolStripMenuItem, "undoUToolStripMenuItem");
            this.undoUToolStripMenuItem.Name = "undoUToolStripMenuItem";
            this.undoUToolStripMenuItem.Click += new System.EventHandler(this.undoUToolStripMenuItem_Click);
            // 
            // redoBToolStripMenuItem
            // 
            resources.ApplyResources(this.redoBToolStripMenuItem, "redoBToolStripMenuItem");
            this.redoBToolStripMenuItem.Name = "redoBToolStripMenuItem";
            this.redoBToolStripMenuItem.Click += new System.EventHandler(this.redoBToolStripMenuItem_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            // 
            // cutTToolStripMenuItem
            // 
            resources.ApplyResources(this.cutTToolStripMenuItem, "cutTToolStripMenuItem");
            this.cutTToolStripMenuItem.Name = "cutTToolStripMenuItem";
            this.cutTToolStripMenuItem.Click += new System.EventHandler(this.cutTToolStripMenuItem_Click);
            // 
            // copyCToolStripMenuItem
            // 
            resources.ApplyResources(this.copyCToolStripMenuItem, "copyCToolStripMenuItem");
            this.copyCToolStripMenuItem.Name = "copyCToolStripMenuItem";
            this.copyCToolStripMenuItem.Click += new System.EventHandler(this.copyCToolStripMenuItem_Click);
            // 
            // pastePToolStripMenuItem
            // 
            resources.ApplyResources(this.pastePToolStripMenuItem, "pastePToolStripMenuItem");
            this.pastePToolStripMenuItem.Name = "pastePToolStripMenuItem";
            this.pastePToolStripMenuItem.Click += new System.EventHandler(this.pastePToolStripMenuItem_Click);
            // 
            // deleteDToolStripMenuItem
            // 
            resources.ApplyResources(this.deleteDToolStripMenuItem, "deleteDToolStripMenuItem");
            this.deleteDToolStripMenuItem.Name = "deleteDToolStripMenuItem";
            this.deleteDToolStripMenuItem.Click += new System.EventHandler(this.deleteDToolStripMenuItem_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
            // 
            // selectAllLToolStripMenuItem
            // 
            resources.ApplyResources(this.selectAllLToolStripMenuItem, "selectAllLToolStripMenuItem");
            this.selectAllLToolStripMenuItem.Name = "selectAllLToolStripMenuItem";
            this.selectAllLToolStripMenuItem.Click += new System.EventHandler(this.selectAllLToolStripMenuItem_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            resources.ApplyResources(this.toolStripSeparator7, "toolStripSeparator7");
            // 
            // groupGToolStripMenuItem
            // 
            this.groupGToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.groupEToolStripMenuItem,
            this.unGroupUToolStripMenuItem});
            this.groupGToolStripMenuItem.Name = "groupGToolStripMenuItem";
            resources.ApplyResources(this.groupGToolStripMenuItem, "groupGToolStripMenuItem");
            // 
            // groupEToolStripMenuItem
            // 
            resources.ApplyResources(this.groupEToolStripMenuItem, "groupEToolStripMenuItem");
            this.groupEToolStripMenuItem.Name = "groupEToolStripMenuItem";
            this.groupEToolStripMenuItem.Click += new System.EventHandler(this.groupEToolStripMenuItem_Click);
            // 
            // unGroupUToolStripMenuItem
            // 
            resources.ApplyResources(this.unGroupUToolStripMenuItem, "unGroupUToolStripMenuItem");
            this.unGroupUToolStripMenuItem.Name = "unGroupUToolStripMenuItem";
            this.unGroupUToolStripMenuItem.Click += new System.EventHandler(this.unGroupUToolStripMenuItem_Click);
            // 
            // orderOToolStripMenuItem
            // 
            this.orderOToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bringToFrontToolStripMenuItem,
            this.sendToBackToolStripMenuItem});
            this.orderOToolStripMenuItem.Name = "orderOToolStripMenuItem";
            resources.ApplyResources(this.orderOToolStripMenuItem, "orderOToolStripMenuItem");
            // 
            // bringToFrontToolStripMenuItem
            // 
            resources.ApplyResources(this.bringToFrontToolStripMenuItem, "bringToFrontToolStripMenuItem");
            this.bringToFrontToolStripMenuItem.Name = "bringToFrontToolStripMenuItem";
            this.bringToFrontToolStripMenuItem.Click += new System.EventHandler(this.bringToFrontToolStripMenuItem_Click);
            // 
            // sendToBackToolStripMenuItem
            // 
            resources.ApplyResources(this.sendToBackToolStripMenuItem, "sendToBackToolStripMenuItem");
            this.sendToBackToolStripMenuItem.Name = "sendToBackToolStripMenuItem";
            this.sendToBackToolStripMenuItem.Click += new System.EventHandler(this.sendToBackToolStripMenuItem_Click);
            // 
            // alignToolStripMenuItem
            // 
            this.alignToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.leftsToolStripMenuItem,
            this.centersToolStripMenuItem,
            this.rightsToolStripMenuItem,
            this.toolStripSeparator8,
            this.topsToolStripMenuItem,
            this.middlesToolStripMenuItem,
            this.bottomsToolStripMenuItem,
            this.toolStripSeparator9,
            this.fitToGridToolStripMenuItem});
            this.alignToolStripMenuItem.Name = "alignToolStripMenuItem";
            resources.ApplyResources(this.alignToolStripMenuItem, "alignToolStripMenuItem");
            // 
            // leftsToolStripMenuItem
            // 
            resources.ApplyResources(this.leftsToolStripMenuItem, "leftsToolStripMenuItem");
            this.leftsToolStripMenuItem.Name = "leftsToolStripMenuItem";
            this.leftsToolStripMenuItem.Click += new System.EventHandler(this.alignToolStripMenuItem_Click);
            // 
            // centersToolStripMenuItem
            // 
            resources.ApplyResources(this.centersToolStripMenuItem, "centersToolStripMenuItem");
            this.centersToolStripMenuItem.Name = "centersToolStripMenuItem";
            this.centersToolStripMenuItem.Click += new System.EventHandler(this.alignToolStripMenuItem_Click);
            // 
            // rightsToolStripMenuItem
            // 
            resources.ApplyResources(this.rightsToolStripMenuItem, "rightsToolStripMenuItem");
            this.rightsToolStripMenuItem.Name = "rightsToolStripMenuItem";
            this.rightsToolStripMenuItem.Click += new System.EventHandler(this.alignToolStripMenuItem_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            resources.ApplyResources(this.toolStripSeparator8, "toolStripSeparator8");
            // 
            // topsToolStripMenuItem
            // 
            resources.ApplyResources(this.topsToolStripMenuItem, "topsToolStripMenuItem");
            this.topsToolStripMenuItem.Name = "topsToolStripMenuItem";
            this.topsToolStripMenuItem.Click += new System.EventHandler(this.alignToolStripMenuItem_Click);
            // 
            // middlesToolStripMenuItem
            // 
            resources.ApplyResources(this.middlesToolStripMenuItem, "middlesToolStripMenuItem");
            this.middlesToolStripMenuItem.Name = "middlesToolStripMenuItem";
            this.middlesToolStripMenuItem.Click += new System.EventHandler(this.alignToolStripMenuItem_Click);
            // 
            // bottomsToolStripMenuItem
            // 
            resources.ApplyResources(this.bottomsToolStripMenuItem, "bottomsToolStripMenuItem");
            this.bottomsToolStripMenuItem.Name = "bottomsToolStripMenuItem";
            this.bottomsToolStripMenuItem.Click += new System.EventHandler(this.alignToolStripMenuItem_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            resources.ApplyResources(this.toolStripSeparator9, "toolStripSeparator9");
            // 
            // fitToGridToolStripMenuItem
            // 
            resources.ApplyResources(this.fitToGridToolStripMenuItem, "fitToGridToolStripMenuItem");
            this.fitToGridToolStripMenuItem.Name = "fitToGridToolStripMenuItem";
            this.fitToGridToolStripMenuItem.Click += new System.EventHandler(this.alignToolStripMenuItem_Click);
            // 
            // spacingToolStripMenuItem
            // 
            this.spacingToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.makeHorizontalSpacingEqualToolStripMenuItem,
            this.makeVerticalSpacingEqualToolStripMenuItem});
            this.spacingToolStripMenuItem.Name = "spacingToolStripMenuItem";
            resources.ApplyResources(this.spacingToolStripMenuItem, "spacingToolStripMenuItem");
            // 
            // makeHorizontalSpacingEqualToolStripMenuItem
            // 
            resources.ApplyResources(this.makeHorizontalSpacingEqualToolStripMenuItem, "makeHorizontalSpacingEqualToolStripMenuItem");
            this.makeHorizontalSpacingEqualToolStripMenuItem.Name = "makeHorizontalSpacingEqualToolStripMenuItem";
            this.makeHorizontalSpacingEqualToolStripMenuItem.Click += new System.EventHandler(this.spacingEqualToolStripMenuItem_Click);
            // 
            // makeVerticalSpacingEqualToolStripMenuItem
            // 
            resources.ApplyResources(this.makeVerticalSpacingEqualToolStripMenuItem, "makeVerticalSpacingEqualToolStripMenuItem");
            this.makeVerticalSpacingEqualToolStripMenuItem.Name = "makeVerticalSpacingEqualToolStripMenuItem";
            this.makeVerticalSpacingEqualToolStripMenuItem.Click += new System.EventHandler(this.spacingEqualToolStripMenuItem_Click);
            // 
            // rotateFlipRToolStripMenuItem
            // 
            this.rotateFlipRToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.rotateToolStripMenuItem,
            this.flipToolStripMenuItem});
            resources.ApplyResources(this.rotateFlipRToolStripMenuItem, "rotateFlipRToolStripMenuItem");
            this.rotateFlipRToolStripMenuItem.Name = "rotateFlipRToolStripMenuItem";
            // 
            // rotateToolStripMenuItem
            // 
            resources.ApplyResources(this.rotateToolStripMenuItem, "rotateToolStripMenuItem");
            this.rotateToolStripMenuItem.Name = "rotateToolStripMenuItem";
            // 
            // flipToolStripMenuItem
            // 
            resources.ApplyResources(this.flipToolStripMenuItem, "flipToolStripMenuItem");
            this.flipToolStripMenuItem.Name = "flipToolStripMenuItem";
            // 
            // viewVToolStripMenuItem
            // 
            this.viewVToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.perspectivePToolStripMenuItem,
            this.toolBarSToolStripMenuItem});
            this.viewVToolStripMenuItem.Name = "viewVToolStripMenuItem";
            resources.ApplyResources(this.viewVToolStripMenuItem, "viewVToolStripMenuItem");
            // 
            // perspectivePToolStripMenuItem
            // 
            this.perspectivePToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.perspectivePprojectExploereJToolStripMenuItem,
            this.perspectivePpartsBoxBToolStripMenuItem,
            this.perspectivePartsListLToolStripMenuItem,
            this.perspectivePropertyPToolStripMenuItem,
            this.perspectiveOutputOToolStripMenuItem,
            this.perspectiveAddressListAToolStripMenuItem});
            this.perspectivePToolStripMenuItem.Name = "perspectivePToolStripMenuItem";
            resources.ApplyResources(this.perspectivePToolStripMenuItem, "perspectivePToolStripMenuItem");
            // 
            // perspectivePprojectExploereJToolStripMenuItem
            // 
            this.perspectivePprojectExploereJToolStripMenuItem.Checked = true;
            this.perspectivePprojectExploereJToolStripMenuItem.CheckOnClick = true;
            this.perspectivePprojectExploereJToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.perspectivePprojectExploereJToolStripMenuItem.Name = "perspectivePprojectExploereJToolStripMenuItem";
            resources.ApplyResources(this.perspectivePprojectExploereJToolStripMenuItem, "perspectivePprojectExploereJToolStripMenuItem");
            this.perspectivePprojectExploereJToolStripMenuItem.CheckedChanged += new System.EventHandler(this.perspectiveToolStripMenuItem_CheckedChanged);
            // 
            // perspectivePpartsBoxBToolStripMenuItem
            // 
            this.perspectivePpartsBoxBToolStripMenuItem.Checked = true;
            this.perspectivePpartsBoxBToolStripMenuItem.CheckOnClick = true;
            this.perspectivePpartsBoxBToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.perspectivePpartsBoxBToolStripMenuItem.Name = "perspectivePpartsBoxBToolStripMenuItem";
            resources.ApplyResources(this.perspectivePpartsBoxBToolStripMenuItem, "perspectivePpartsBoxBToolStripMenuItem");
            this.perspectivePpartsBoxBToolStripMenuItem.CheckedChanged += new System.EventHandler(this.perspectiveToolStripMenuItem_CheckedChanged);
            // 
            // perspectivePartsListLToolStripMenuItem
            // 
            this.perspectivePartsListLToolStripMenuItem.Checked = true;
            this.perspectivePartsListLToolStripMenuItem.CheckOnClick = true;
            this.perspectivePartsListLToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.perspectivePartsListLToolStripMenuItem.Name = "perspectivePartsListLToolStripMenuItem";
            resources.ApplyResources(this.perspectivePartsListLToolStripMenuItem, "perspectivePartsListLToolStripMenuItem");
            this.perspectivePartsListLToolStripMenuItem.CheckedChanged += new System.EventHandler(this.perspectiveToolStripMenuItem_CheckedChanged);
            // 
            // perspectivePropertyPToolStripMenuItem
            // 
            this.perspectivePropertyPToolStripMenuItem.Checked = true;
            this.perspectivePropertyPToolStripMenuItem.CheckOnClick = true;
            this.perspectivePropertyPToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.perspectivePropertyPToolStripMenuItem.Name = "perspectivePropertyPToolStripMenuItem";
            resources.ApplyResources(this.perspectivePropertyPToolStripMenuItem, "perspectivePropertyPToolStripMenuItem");
            this.perspectivePropertyPToolStripMenuItem.CheckedChanged += new System.EventHandler(this.perspectiveToolStripMenuItem_CheckedChanged);
            // 
            // perspectiveOutputOToolStripMenuItem
            // 
            this.perspectiveOutputOToolStripMenuItem.Checked = true;
            this.perspectiveOutputOToolStripMenuItem.CheckOnClick = true;
            this.perspectiveOutputOToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.perspectiveOutputOToolStripMenuItem.Name = "perspectiveOutputOToolStripMenuItem";
            resources.ApplyResources(this.perspectiveOutputOToolStripMenuItem, "perspectiveOutputOToolStripMenuItem");
            this.perspectiveOutputOToolStripMenuItem.CheckedChanged += new System.EventHandler(this.perspectiveToolStripMenuItem_CheckedChanged);
            // 
            // perspectiveAddressListAToolStripMenuItem
            // 
            this.perspectiveAddressListAToolStripMenuItem.Checked = true;
            this.perspectiveAddressListAToolStripMenuItem.CheckOnClick = true;
            this.perspectiveAddressListAToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.perspectiveAddressListAToolStripMenuItem.Name = "perspectiveAddressListAToolStripMenuItem";
            resources.ApplyResources(this.perspectiveAddressListAToolStripMenuItem, "perspectiveAddressListAToolStripMenuItem");
            this.perspectiveAddressListAToolStripMenuItem.CheckedChanged += new System.EventHandler(this.perspectiveToolStripMenuItem_CheckedChanged);
            // 
            // toolBarSToolStripMenuItem
            // 
            this.toolBarSToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolBarStandardSToolStripMenuItem,
            this.toolBarEditEToolStripMenuItem,
            this.toolBarToolTToolStripMenuItem,
            this.toolBarPartsStatePToolStripMenuItem,
            this.toolBarWindowWToolStripMenuItem});
            this.toolBarSToolStripMenuItem.Name = "toolBarSToolStripMenuItem";
            resources.ApplyResources(this.toolBarSToolStripMenuItem, "toolBarSToolStripMenuItem");
            // 
            // toolBarStandardSToolStripMenuItem
            // 
            this.toolBarStandardSToolStripMenuItem.Checked = true;
            this.toolBarStandardSToolStripMenuItem.CheckOnClick = true;
            this.toolBarStandardSToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.toolBarStandardSToolStripMenuItem.Name = "toolBarStandardSToolStripMenuItem";
            resources.ApplyResources(this.toolBarStandardSToolStripMenuItem, "toolBarStandardSToolStripMenuItem");
            this.toolBarStandardSToolStripMenuItem.CheckedChanged += new System.EventHandler(this.toolBarToolStripMenuItem_CheckedChanged);
            // 
            // toolBarEditEToolStripMenuItem
            // 
            this.toolBarEditEToolStripMenuItem.Checked = true;
            this.toolBarEditEToolStripMenuItem.CheckOnClick = true;
            this.toolBarEditEToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.toolBarEditEToolStripMenuItem.Name = "toolBarEditEToolStripMenuItem";
            resources.ApplyResources(this.toolBarEditEToolStripMenuItem, "toolBarEditEToolStripMenuItem");
            this.toolBarEditEToolStripMenuItem.CheckedChanged += new System.EventHandler(this.toolBarToolStripMenuItem_CheckedChanged);
            // 
            // toolBarToolTToolStripMenuItem
            // 
            this.toolBarToolTToolStripMenuItem.Checked = true;
            this.toolBarToolTToolStripMenuItem.CheckOnClick = true;
            this.toolBarToolTToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.toolBarToolTToolStripMenuItem.Name = "toolBarToolTToolStripMenuItem";
            resources.ApplyResources(this.toolBarToolTToolStripMenuItem, "toolBarToolTToolStripMenuItem");
            this.toolBarToolTToolStripMenuItem.CheckedChanged += new System.EventHandler(this.toolBarToolStripMenuItem_CheckedChanged);
            // 
            // toolBarPartsStatePToolStripMenuItem
            // 
            this.toolBarPartsStatePToolStripMenuItem.Checked = true;
            this.toolBarPartsStatePToolStripMenuItem.CheckOnClick = true;
            this.toolBarPartsStatePToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.toolBarPartsStatePToolStripMenuItem.Name = "toolBarPartsStatePToolStripMenuItem";
            resources.ApplyResources(this.toolBarPartsStatePToolStripMenuItem, "toolBarPartsStatePToolStripMenuItem");
            this.toolBarPartsStatePToolStripMenuItem.CheckedChanged += new System.EventHandler(this.toolBarToolStripMenuItem_CheckedChanged);
            // 
            // toolBarWindowWToolStripMenuItem
            // 
            this.toolBarWindowWToolStripMenuItem.Checked = true;
            this.toolBarWindowWToolStripMenuItem.CheckOnClick = true;
            this.toolBarWindowWToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.toolBarWindowWToolStripMenuItem.Name = "toolBarWindowWToolStripMenuItem";
            resources.ApplyResources(this.toolBarWindowWToolStripMenuItem, "toolBarWindowWToolStripMenuItem");
            this.toolBarWindowWToolStripMenuItem.CheckedChanged += new System.EventHandler(this.toolBarToolStripMenuItem_CheckedChanged);
            // 
            // toolTToolStripMenuItem
            // 
            this.toolTToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.errorCheckCToolStripMenuItem,
            this.InfoToolStripMenuItem,
            this.compareToolStripMenuItem,
            this.buildBToolStripMenuItem,
            this.transferTToolStripMenuItem,
            this.toolStripSeparator3,
            this.previewPToolStripMenuItem,
            this.symbolSToolStripMenuItem,
            this.mnuExpression,
            this.userAccountUToolStripMenuItem,
            this.stringTableToolStripMenuItem,
            this.mnuPictureTable,
            this.referenceRToolStripMenuItem,
            this.toolStripSeparator4,
            this.preferenceOToolStripMenuItem,
            this.rgp30toolStripMenuItem});
            this.toolTToolStripMenuItem.Name = "toolTToolStripMenuItem";
            resources.ApplyResources(this.toolTToolStripMenuItem, "toolTToolStripMenuItem");
            // 
            // errorCheckCToolStripMenuItem
            // 
            resources.ApplyResources(this.errorCheckCToolStripMenuItem, "errorCheckCToolStripMenuItem");
            this.errorCheckCToolStripMenuItem.Name = "errorCheckCToolStripMenuItem";
            this.errorCheckCToolStripMenuItem.Click += new System.EventHandler(this.errorCheckCToolStripMenuItem_Click);
            // 
            // InfoToolStripMenuItem
            // 
            this.InfoToolStripMenuItem.Image = global::belnofen.rgp30.designer.Properties.Resources.CodeInformation_16x;
            this.InfoToolStripMenuItem.Name = "InfoToolStripMenuItem";
            resources.ApplyResources(this.InfoToolStripMenuItem, "InfoToolStripMenuItem");
            this.InfoToolStripMenuItem.Click += new System.EventHandler(this.toolStripButtonInfo_Click);
            // 
            // compareToolStripMenuItem
            // 
            this.compareToolStripMenuItem.Image = global::belnofen.rgp30.designer.Properties.Resources.SchemaCompare_16x;
            this.compareToolStripMenuItem.Name = "compareToolStripMenuItem";
            resources.ApplyResources(this.compareToolStripMenuItem, "compareToolStripMenuItem");
            this.compareToolStripMenuItem.Click += new System.EventHandler(this.compareToolStripMenuItem_Click);
            // 
            // buildBToolStripMenuItem
            // 
            resources.ApplyResources(this.buildBToolStripMenuItem, "buildBToolStripMenuItem");
            this.buildBToolStripMenuItem.Name = "buildBToolStripMenuItem";
            this.buildBToolStripMenuItem.Click += new System.EventHandler(this.buildBToolStripMenuItem_Click);
            // 
            // transferTToolStripMenuItem
            // 
            resources.ApplyResources(this.transferTToolStripMenuItem, "transferTToolStripMenuItem");
            this.transferTToolStripMenuItem.Name = "transferTToolStripMenuItem";
            this.transferTToolStripMenuItem.Click += new System.EventHandler(this.transferTToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // previewPToolStripMenuItem
            // 
            resources.ApplyResources(this.previewPToolStripMenuItem, "previewPToolStripMenuItem");
            this.previewPToolStripMenuItem.Name = "previewPToolStripMenuItem";
            this.previewPToolStripMenuItem.Click += new System.EventHandler(this.previewPToolStripMenuItem_Click);
            // 
            // symbolSToolStripMenuItem
            // 
            resources.ApplyResources(this.symbolSToolStripMenuItem, "symbolSToolStripMenuItem");
            this.symbolSToolStripMenuItem.Name = "symbolSToolStripMenuItem";
            this.symbolSToolStripMenuItem.Click += new System.EventHandler(this.symbolMenuItem_Click);
            // 
            // mnuExpression
            // 
            resources.ApplyResources(this.mnuExpression, "mnuExpression");
            this.mnuExpression.Name = "mnuExpression";
            this.mnuExpression.Click += new System.EventHandler(this.cmdExpression_Click);
            // 
            // userAccountUToolStripMenuItem
            // 
            resources.ApplyResources(this.userAccountUToolStripMenuItem, "userAccountUToolStripMenuItem");
            this.userAccountUToolStripMenuItem.Name = "userAccountUToolStripMenuItem";
            this.userAccountUToolStripMenuItem.Click += new System.EventHandler(this.userAccountMenuItem_Click);
            // 
            // stringTableToolStripMenuItem
            // 
            resources.ApplyResources(this.stringTableToolStripMenuItem, "stringTableToolStripMenuItem");
            this.stringTableToolStripMenuItem.Name = "stringTableToolStripMenuItem";
            this.stringTableToolStripMenuItem.Click += new System.EventHandler(this.stringTableMenuItem_Click);
            // 
            // mnuPictureTable
            // 
            resources.ApplyResources(this.mnuPictureTable, "mnuPictureTable");
            this.mnuPictureTable.Name = "mnuPictureTable";
            this.mnuPictureTable.Click += new System.EventHandler(this.mnuPictureTable_Click);
            // 
            // referenceRToolStripMenuItem
            // 
            resources.ApplyResources(this.referenceRToolStripMenuItem, "referenceRToolStripMenuItem");
            this.referenceRToolStripMenuItem.Name = "referenceRToolStripMenuItem";
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // preferenceOToolStripMenuItem
            // 
            resources.ApplyResources(this.preferenceOToolStripMenuItem, "preferenceOToolStripMenuItem");
            this.preferenceOToolStripMenuItem.Name = "preferenceOToolStripMenuItem";
            this.preferenceOToolStripMenuItem.Click += new System.EventHandler(this.preferenceOToolStripMenuItem_Click);
            // 
            // rgp30toolStripMenuItem
            // 
            this.rgp30toolStripMenuItem.Image = global::belnofen.rgp30.designer.Properties.Resources.ASPNETWebApplication_16x;
            this.rgp30toolStripMenuItem.Name = "rgp30toolStripMenuItem";
            resources.ApplyResources(this.rgp30toolStripMenuItem, "rgp30toolStripMenuItem");
            this.rgp30toolStripMenuItem.Click += new System.EventHandler(this.rgp30toolStripMenuItem_Click);
            // 
            // windowWToolStripMenuItem
            // 
            this.windowWToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.allHideHToolStripMenuItem,
            this.allShowSToolStripMenuItem,
            this.resetLayoutRToolStripMenuItem,
            this.toolStripSeparator23});
            this.windowWToolStripMenuItem.Name = "windowWToolStripMenuItem";
            resources.ApplyResources(this.windowWToolStripMenuItem, "windowWToolStripMenuItem");
            this.windowWToolStripMenuItem.DropDownOpened += new System.EventHandler(this.windowWToolStripMenuItem_DropDownOpened);
            // 
            // allHideHToolStripMenuItem
            // 
            resources.ApplyResources(this.allHideHToolStripMenuItem, "allHideHToolStripMenuItem");
            this.allHideHToolStripMenuItem.Name = "allHideHToolStripMenuItem";
            this.allHideHToolStripMenuItem.Click += new System.EventHandler(this.allHideHToolStripMenuItem_Click);
            // 
            // allShowSToolStripMenuItem
            // 
            resources.ApplyResources(this.allShowSToolStripMenuItem, "allShowSToolStripMenuItem");
            this.allShowSToolStripMenuItem.Name = "allShowSToolStripMenuItem";
            this.allShowSToolStripMenuItem.Click += new System.EventHandler(this.allShowSToolStripMenuItem_Click);
            // 
            // resetLayoutRToolStripMenuItem
            // 
            resources.ApplyResources(this.resetLayoutRToolStripMenuItem, "resetLayoutRToolStripMenuItem");
            this.resetLayoutRToolStripMenuItem.Name = "resetLayoutRToolStripMenuItem";
            this.resetLayoutRToolStripMenuItem.Click += new System.EventHandler(this.resetLayoutRToolStripMenuItem_Click);
            // 
            // toolStripSeparator23
            // 
            this.toolStripSeparator23.Name = "toolStripSeparator23";
            resources.ApplyResources(this.toolStripSeparator23, "toolStripSeparator23");
            // 
            // helpHToolStripMenuItem
            // 
            this.helpHToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.versionInformationAToolStripMenuItem,
            this.tESTToolStripMenuItem});
            this.helpHToolStripMenuItem.Name = "helpHToolStripMenuItem";
            resources.ApplyResources(this.helpHToolStripMenuItem, "helpHToolStripMenuItem");
            // 
            // versionInformationAToolStripMenuItem
            // 
            resources.ApplyResources(this.versionInformationAToolStripMenuItem, "versionInformationAToolStripMenuItem");
            this.versionInformationAToolStripMenuItem.Name = "versionInformationAToolStripMenuItem";
            this.versionInformationAToolStripMenuItem.Click += new System.EventHandler(this.versionInformationAToolStripMenuItem_Click);
            // 
            // tESTToolStripMenuItem
            // 
            this.tESTToolStripMenuItem.Name = "tESTToolStripMenuItem";
            resources.ApplyResources(this.tESTToolStripMenuItem, "tESTToolStripMenuItem");
            this.tESTToolStripMenuItem.Click += new System.EventHandler(this.tESTToolStripMenuItem_Click);
            // 
            // debugToolStripMenuItem
            // 
            this.debugToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.saveLayoutToolStripMenuItem,
            this.restoreLayoutToolStripMenuItem1,
            this.showLogToolStripMenuItem,
            this.tsMnuAnaParts});
            this.debugToolStripMenuItem.Name = "debugToolStripMenuItem";
            resources.ApplyResources(this.debugToolStripMenuItem, "debugToolStripMenuItem");
            // 
            // saveLayoutToolStripMenuItem
            // 
            this.saveLayoutToolStripMenuItem.Name = "saveLayoutToolStripMenuItem";
            resources.ApplyResources(this.saveLayoutToolStripMenuItem, "saveLayoutToolStripMenuItem");
            this.saveLayoutToolStripMenuItem.Click += new System.EventHandler(this.saveLayoutToolStripMenuItem_Click_1);
            // 
            // restoreLayoutToolStripMenuItem1
            // 
            this.restoreLayoutToolStripMenuItem1.Name = "restoreLayoutToolStripMenuItem1";
            resources.ApplyResources(this.restoreLayoutToolStripMenuItem1, "restoreLayoutToolStripMenuItem1");
            this.restoreLayoutToolStripMenuItem1.Click += new System.EventHandler(this.restoreLayoutToolStripMenuItem1_Click);
            // 
            // showLogToolStripMenuItem
            // 
            this.showLogToolStripMenuItem.Name = "showLogToolStripMenuItem";
            resources.ApplyResources(this.showLogToolStripMenuItem, "showLogToolStripMenuItem");
            this.showLogToolStripMenuItem.Click += new System.EventHandler(this.showLogToolStripMenuItem_Click);
            // 
            // tsMnuAnaParts
            // 
            this.tsMnuAnaParts.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsMnuAnaParts.Name = "tsMnuAnaParts";
            resources.ApplyResources(this.tsMnuAnaParts, "tsMnuAnaParts");
            this.tsMnuAnaParts.Click += new System.EventHandler(this.tsMnuAnaParts_Click);
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel,
            this.toolStripStatusLabelProjectFilePath,
            this.toolStripStatusLabelMemory});
            resources.ApplyResources(this.statusStrip, "statusStrip");
            this.statusStrip.Name = "statusStrip";
            // 
            // toolStripStatusLabel
            // 
            this.toolStripStatusLabel.Name = "toolStripStatusLabel";
            resources.ApplyResources(this.toolStripStatusLabel, "toolStripStatusLabel");
            // 
            // toolStripStatusLabelProjectFilePath
            // 
            this.toolStripStatusLabelProjectFilePath.Name = "toolStripStatusLabelProjectFilePath";
            resources.ApplyResources(this.toolStripStatusLabelProjectFilePath, "toolStripStatusLabelProjectFilePath");
            // 
            // toolStripStatusLabelMemory
            // 
            this.toolStripStatusLabelMemory.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripStatusLabelMemory.Name = "toolStripStatusLabelMemory";
            resources.ApplyResources(this.toolStripStatusLabelMemory, "toolStripStatusLabelMemory");
            // 
            // c1DockingManager
            // 
            this.c1DockingManager.ParentContainer = this;
            this.c1DockingManager.FloatingWindowCreated += new C1.Win.C1Command.FloatingWindowCreatedEventHandler(this.c1DockingManager_FloatingWindowCreated);
            this.c1DockingManager.QueryEnabledAnchors += new C1.Win.C1Command.DockingAnchorsEventHandler(this.c1DockingManager_QueryEnabledAnchors);
            this.c1DockingManager.TabPageClosed += new C1.Win.C1Command.TabPageEventHandler(this.c1DockingManager_TabPageClosed);
            // 
            // panel
            // 
            this.panel.Controls.Add(this.c1CommandDockMain);
            this.panel.Controls.Add(this.c1CommandDockBottom);
            this.panel.Controls.Add(this.c1CommandDockLeft);
            this.panel.Controls.Add(this.c1CommandDockRight);
            resources.ApplyResources(this.panel, "panel");
            this.panel.Name = "panel";
            // 
            // c1CommandDockMain
            // 
            this.c1CommandDockMain.Controls.Add(this.c1DockingTabMain);
            resources.ApplyResources(this.c1CommandDockMain, "c1CommandDockMain");
            this.c1CommandDockMain.DockingStyle = C1.Win.C1Command.DockingStyle.Windows2003;
            this.c1CommandDockMain.Id = 19;
            this.c1CommandDockMain.Name = "c1CommandDockMain";
            // 
            // c1DockingTabMain
            // 
            this.c1DockingTabMain.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.c1DockingTabMain.CanAutoHide = true;
            this.c1DockingTabMain.CanCloseTabs = true;
            this.c1DockingTabMain.CanMoveTabs = true;
            this.c1DockingTabMain.CloseBox = C1.Win.C1Command.CloseBoxPositionEnum.BothTab;
            resources.ApplyResources(this.c1DockingTabMain, "c1DockingTabMain");
            this.c1DockingTabMain.Name = "c1DockingTabMain";
            this.c1DockingTabMain.SelectedIndex = 1;
            this.c1DockingTabMain.ShowTabList = true;
            this.c1DockingTabMain.TabSizeMode = C1.Win.C1Command.TabSizeModeEnum.FixedSize;
            this.c1DockingTabMain.TabsSpacing = -2;
            this.c1DockingTabMain.TabStyle = C1.Win.C1Command.TabStyleEnum.Office2007;
            this.c1DockingTabMain.VisualStyle = C1.Win.C1Command.VisualStyle.Office2007Blue;
            this.c1DockingTabMain.VisualStyleBase = C1.Win.C1Command.VisualStyle.Office2007Blue;
            // 
            // c1CommandDockBottom
            // 
            this.c1CommandDockBottom.Controls.Add(this.c1DockingTabBottomCenter);
            resources.ApplyResources(this.c1CommandDockBottom, "c1CommandDockBottom");
            this.c1CommandDockBottom.DockingStyle = C1.Win.C1Command.DockingStyle.Windows2003;
            this.c1CommandDockBottom.Id = 94;
            this.c1CommandDockBottom.Name = "c1CommandDockBottom";
            // 
            // c1DockingTabBottomCenter
            // 
            this.c1DockingTabBottomCenter.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            this.c1DockingTabBottomCenter.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.c1DockingTabBottomCenter.CanAutoHide = true;
            this.c1DockingTabBottomCenter.CanCloseTabs = true;
            this.c1DockingTabBottomCenter.CanMoveTabs = true;
            this.c1DockingTabBottomCenter.Controls.Add(this.c1DockingTabPageOutput);
            this.c1DockingTabBottomCenter.Controls.Add(this.c1DockingTabPageAddressList);
            resources.ApplyResources(this.c1DockingTabBottomCenter, "c1DockingTabBottomCenter");
            this.c1DockingTabBottomCenter.Name = "c1DockingTabBottomCenter";
            this.c1DockingTabBottomCenter.ShowCaption = true;
            this.c1DockingTabBottomCenter.ShowSingleTab = false;
            this.c1DockingTabBottomCenter.TabSizeMode = C1.Win.C1Command.TabSizeModeEnum.FixedSize;
            this.c1DockingTabBottomCenter.TabsSpacing = -2;
            this.c1DockingTabBottomCenter.TabStyle = C1.Win.C1Command.TabStyleEnum.Office2007;
            this.c1DockingTabBottomCenter.VisualStyle = C1.Win.C1Command.VisualStyle.Office2007Blue;
            this.c1DockingTabBottomCenter.VisualStyleBase = C1.Win.C1Command.VisualStyle.Office2007Blue;
            // 
            // c1DockingTabPageOutput
            // 
            this.c1DockingTabPageOutput.CaptionVisible = true;
            this.c1DockingTabPageOutput.CloseTabBehavior = C1.Win.C1Command.CloseTabBehavior.Hide;
            this.c1DockingTabPageOutput.Controls.Add(this.uvOutput);
            resources.ApplyResources(this.c1DockingTabPageOutput, "c1DockingTabPageOutput");
            this.c1DockingTabPageOutput.Name = "c1DockingTabPageOutput";
            this.c1DockingTabPageOutput.TabVisibleChanged += new System.EventHandler(this.c1DockingTabPage_TabVisibleChanged);
            // 
            // uvOutput
            // 
            resources.ApplyResources(this.uvOutput, "uvOutput");
            this.uvOutput.Name = "uvOutput";
            this.uvOutput.LinkDoubleClicked += new System.Action<object, string>(this.uvOutput_LinkDoubleClicked);
            // 
            // c1DockingTabPageAddressList
            // 
            this.c1DockingTabPageAddressList.CaptionVisible = true;
            this.c1DockingTabPageAddressList.CloseTabBehavior = C1.Win.C1Command.CloseTabBehavior.Hide;
            this.c1DockingTabPageAddressList.Controls.Add(this.uvAddressList);
            resources.ApplyResources(this.c1DockingTabPageAddressList, "c1DockingTabPageAddressList");
            this.c1DockingTabPageAddressList.Name = "c1DockingTabPageAddressList";
            this.c1DockingTabPageAddressList.TabVisibleChanged += new System.EventHandler(this.c1DockingTabPage_TabVisibleChanged);
            // 
            // uvAddressList
            // 
            resources.ApplyResources(this.uvAddressList, "uvAddressList");
            this.uvAddressList.Name = "uvAddressList";
            this.uvAddressList.AddressDoubleClicked += new System.Action<object, string>(this.uvAddressList_AddressDoubleClicked);
            // 
            // c1CommandDockLeft
            // 
            this.c1CommandDockLeft.Controls.Add(this.c1DockingTabLeft);
            resources.ApplyResources(this.c1CommandDockLeft, "c1CommandDockLeft");
            this.c1CommandDockLeft.DockingStyle = C1.Win.C1Command.DockingStyle.Windows2003;
            this.c1CommandDockLeft.Id = 68;
            this.c1CommandDockLeft.Name = "c1CommandDockLeft";
            // 
            // c1DockingTabLeft
            // 
            this.c1DockingTabLeft.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            this.c1DockingTabLeft.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.c1DockingTabLeft.CanAutoHide = true;
            this.c1DockingTabLeft.CanCloseTabs = true;
            this.c1DockingTabLeft.CanMoveTabs = true;
            this.c1DockingTabLeft.Controls.Add(this.c1DockingTabPageProjectExplorer);
            this.c1DockingTabLeft.Controls.Add(this.c1DockingTabPagePartsBox);
            resources.ApplyResources(this.c1DockingTabLeft, "c1DockingTabLeft");
            this.c1DockingTabLeft.Name = "c1DockingTabLeft";
            this.c1DockingTabLeft.ShowCaption = true;
            this.c1DockingTabLeft.ShowSingleTab = false;
            this.c1DockingTabLeft.TabSizeMode = C1.Win.C1Command.TabSizeModeEnum.FixedSize;
            this.c1DockingTabLeft.TabsSpacing = -2;
            this.c1DockingTabLeft.TabStyle = C1.Win.C1Command.TabStyleEnum.Office2007;
            this.c1DockingTabLeft.VisualStyle = C1.Win.C1Command.VisualStyle.Office2007Blue;
            this.c1DockingTabLeft.VisualStyleBase = C1.Win.C1Command.VisualStyle.Office2007Blue;
            // 
            // c1DockingTabPageProjectExplorer
            // 
            this.c1DockingTabPageProjectExplorer.CaptionVisible = true;
            this.c1DockingTabPageProjectExplorer.CloseTabBehavior = C1.Win.C1Command.CloseTabBehavior.Hide;
            this.c1DockingTabPageProjectExplorer.Controls.Add(this.uvProjectExplorer);
            resources.ApplyResources(this.c1DockingTabPageProjectExplorer, "c1DockingTabPageProjectExplorer");
            this.c1DockingTabPageProjectExplorer.Name = "c1DockingTabPageProjectExplorer";
            this.c1DockingTabPageProjectExplorer.TabVisibleChanged += new System.EventHandler(this.c1DockingTabPage_TabVisibleChanged);
            // 
            // uvProjectExplorer
            // 
            resources.ApplyResources(this.uvProjectExplorer, "uvProjectExplorer");
            this.uvProjectExplorer.Name = "uvProjectExplorer";
            this.uvProjectExplorer.NodeAdded += new System.Action<object, string>(this.uvProjectExplorer_NodeAdded);
            this.uvProjectExplorer.NodeRemoved += new System.Action<object, string[]>(this.uvProjectExplorer_NodeRemoved);
            this.uvProjectExplorer.NodeMoved += new System.Action<object, string[]>(this.uvProjectExplorer_NodeMoved);
            this.uvProjectExplorer.AfterSelect += new System.Action<object, string>(this.uvProjectExplorer_AfterSelect);
            this.uvProjectExplorer.NodeMouseDoubleClick += new System.Action<object, string>(this.uvProjectExplorer_NodeMouseDoubleClick);
            // 
            // c1DockingTabPagePartsBox
            // 
            this.c1DockingTabPagePartsBox.CaptionVisible = true;
            this.c1DockingTabPagePartsBox.CloseTabBehavior = C1.Win.C1Command.CloseTabBehavior.Hide;
            this.c1DockingTabPagePartsBox.Controls.Add(this.uvPartsBox);
            resources.ApplyResources(this.c1DockingTabPagePartsBox, "c1DockingTabPagePartsBox");
            this.c1DockingTabPagePartsBox.Name = "c1DockingTabPagePartsBox";
            this.c1DockingTabPagePartsBox.TabVisibleChanged += new System.EventHandler(this.c1DockingTabPage_TabVisibleChanged);
            // 
            // uvPartsBox
            // 
            resources.ApplyResources(this.uvPartsBox, "uvPartsBox");
            this.uvPartsBox.Name = "uvPartsBox";
            // 
            // c1CommandDockRight
            // 
            this.c1CommandDockRight.Controls.Add(this.c1DockingTabTopRight);
            this.c1CommandDockRight.Controls.Add(this.c1DockingTabBottomRight);
            resources.ApplyResources(this.c1CommandDockRight, "c1CommandDockRight");
            this.c1CommandDockRight.DockingStyle = C1.Win.C1Command.DockingStyle.Windows2003;
            this.c1CommandDockRight.Id = 43;
            this.c1CommandDockRight.Name = "c1CommandDockRight";
            // 
            // c1DockingTabTopRight
            // 
            this.c1DockingTabTopRight.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            this.c1DockingTabTopRight.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.c1DockingTabTopRight.CanAutoHide = true;
            this.c1DockingTabTopRight.CanCloseTabs = true;
            this.c1DockingTabTopRight.CanMoveTabs = true;
            this.c1DockingTabTopRight.Controls.Add(this.c1DockingTabPagePartsList);
            resources.ApplyResources(this.c1DockingTabTopRight, "c1DockingTabTopRight");
            this.c1DockingTabTopRight.Name = "c1DockingTabTopRight";
            this.c1DockingTabTopRight.ShowCaption = true;
            this.c1DockingTabTopRight.ShowSingleTab = false;
            this.c1DockingTabTopRight.TabSizeMode = C1.Win.C1Command.TabSizeModeEnum.FixedSize;
            this.c1DockingTabTopRight.TabsSpacing = -2;
            this.c1DockingTabTopRight.TabStyle = C1.Win.C1Command.TabStyleEnum.Office2007;
            this.c1DockingTabTopRight.VisualStyle = C1.Win.C1Command.VisualStyle.Office2007Blue;
            this.c1DockingTabTopRight.VisualStyleBase = C1.Win.C1Command.VisualStyle.Office2007Blue;
            // 
            // c1DockingTabPagePartsList
            // 
            this.c1DockingTabPagePartsList.CaptionVisible = true;
            this.c1DockingTabPagePartsList.CloseTabBehavior = C1.Win.C1Command.CloseTabBehavior.Hide;
            this.c1DockingTabPagePartsList.Controls.Add(this.uvPartsList);
            resources.ApplyResources(this.c1DockingTabPagePartsList, "c1DockingTabPagePartsList");
            this.c1DockingTabPagePartsList.Name = "c1DockingTabPagePartsList";
            this.c1DockingTabPagePartsList.TabVisibleChanged += new System.EventHandler(this.c1DockingTabPage_TabVisibleChanged);
            // 
            // uvPartsList
            // 
            resources.ApplyResources(this.uvPartsList, "uvPartsList");
            this.uvPartsList.Name = "uvPartsList";
            this.uvPartsList.AfterSelect += new System.Action<object, string[]>(this.uvPartsList_AfterSelect);
            // 
            // c1DockingTabBottomRight
            // 
            this.c1DockingTabBottomRight.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            this.c1DockingTabBottomRight.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.c1DockingTabBottomRight.CanAutoHide = true;
            this.c1DockingTabBottomRight.CanCloseTabs = true;
            this.c1DockingTabBottomRight.CanMoveTabs = true;
            this.c1DockingTabBottomRight.Controls.Add(this.c1DockingTabPageProperty);
            resources.ApplyResources(this.c1DockingTabBottomRight, "c1DockingTabBottomRight");
            this.c1DockingTabBottomRight.Name = "c1DockingTabBottomRight";
            this.c1DockingTabBottomRight.ShowCaption = true;
            this.c1DockingTabBottomRight.ShowSingleTab = false;
            this.c1DockingTabBottomRight.TabSizeMode = C1.Win.C1Command.TabSizeModeEnum.FixedSize;
            this.c1DockingTabBottomRight.TabsSpacing = -2;
            this.c1DockingTabBottomRight.TabStyle = C1.Win.C1Command.TabStyleEnum.Office2007;
            this.c1DockingTabBottomRight.VisualStyle = C1.Win.C1Command.VisualStyle.Office2007Blue;
            this.c1DockingTabBottomRight.VisualStyleBase = C1.Win.C1Command.VisualStyle.Office2007Blue;
            // 
            // c1DockingTabPageProperty
            // 
            this.c1DockingTabPageProperty.CaptionVisible = true;
            this.c1DockingTabPageProperty.CloseTabBehavior = C1.Win.C1Command.CloseTabBehavior.Hide;
            this.c1DockingTabPageProperty.Controls.Add(this.propertyGrid);
            resources.ApplyResources(this.c1DockingTabPageProperty, "c1DockingTabPageProperty");
            this.c1DockingTabPageProperty.Name = "c1DockingTabPageProperty";
            this.c1DockingTabPageProperty.TabVisibleChanged += new System.EventHandler(this.c1DockingTabPage_TabVisibleChanged);
            // 
            // propertyGrid
            // 
            resources.ApplyResources(this.propertyGrid, "propertyGrid");
            this.propertyGrid.LineColor = System.Drawing.SystemColors.ControlDark;
            this.propertyGrid.Name = "propertyGrid";
            this.propertyGrid.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.propertyGrid_PropertyValueChanged);
            // 
            // toolStripEdit
            // 
            resources.ApplyResources(this.toolStripEdit, "toolStripEdit");
            this.toolStripEdit.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabelEdit,
            this.toolStripButtonUndo,
            this.toolStripButtonRedo,
            this.toolStripSeparator10,
            this.toolStripButtonCut,
            this.toolStripButtonCopy,
            this.toolStripButtonPaste,
            this.toolStripButtonDelete,
            this.toolStripSeparator13,
            this.toolStripButtonSelectAll,
            this.toolStripSeparator14,
            this.toolStripButtonGroup,
            this.toolStripButtonUnGroup,
            this.toolStripSeparator15,
            this.toolStripButtonBringToFront,
            this.toolStripButtonSendToBack,
            this.toolStripSeparator16,
            this.toolStripButtonAlignLefts,
            this.toolStripButtonAlignCenters,
            this.toolStripButtonAlignRights,
            this.toolStripButtonAlignTops,
            this.toolStripButtonAlignMiddles,
            this.toolStripButtonAlignBottoms,
            this.toolStripSeparator17,
            this.toolStripButtonAlignFitToGrid,
            this.toolStripSeparator18,
            this.toolStripButtonMakeHorizontalSpaceingEqual,
            this.toolStripButtonMakeVerticalSpaceingEqual,
            this.toolStripSeparator12,
            this.toolStripButtonRotate,
            this.toolStripButtonFlip,
            this.toolStripSeparator19,
            this.toolStripButtonZoomReset,
            this.toolStripButtonZoomIn,
            this.toolStripNumericUpDownZoomSize,
            this.toolStripLabel1,
            this.toolStripButtonZoomOut});
            this.toolStripEdit.Name = "toolStripEdit";
            // 
            // toolStripLabelEdit
            // 
            this.toolStripLabelEdit.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(146)))), ((int)(((byte)(73)))));
            this.toolStripLabelEdit.Name = "toolStripLabelEdit";
            resources.ApplyResources(this.toolStripLabelEdit, "toolStripLabelEdit");
            // 
            // toolStripButtonUndo
            // 
            this.toolStripButtonUndo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButtonUndo, "toolStripButtonUndo");
            this.toolStripButtonUndo.Name = "toolStripButtonUndo";
            this.toolStripButtonUndo.Click += new System.EventHandler(this.undoUToolStripMenuItem_Click);
            // 
            // toolStripButtonRedo
            // 
            this.toolStripButtonRedo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButtonRedo, "toolStripButtonRedo");
            this.toolStripButtonRedo.Name = "toolStripButtonRedo";
            this.toolStripButtonRedo.Click += new System.EventHandler(this.redoBToolStripMenuItem_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            resources.ApplyResources(this.toolStripSeparator10, "toolStripSeparator10");
            // 
            // toolStripButtonCut
            // 
            this.toolStripButtonCut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButtonCut, "toolStripButtonCut");
            this.toolStripButtonCut.Name = "toolStripButtonCut";
            this.toolStripButtonCut.Click += new System.EventHandler(this.cutTToolStripMenuItem_Click);
            // 
            // toolStripButtonCopy
            // 
            this.toolStripButtonCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButtonCopy, "toolStripButtonCopy");
            this.toolStripButtonCopy.Name = "toolStripButtonCopy";
            this.toolStripButtonCopy.Click += new System.EventHandler(this.copyCToolStripMenuItem_Click);
            // 
            // toolStripButtonPaste
            // 
            this.toolStripButtonPaste.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButtonPaste, "toolStripButtonPaste");
            this.toolStripButtonPaste.Name = "toolStripButtonPaste";
            this.toolStripButtonPaste.Click += new System.EventHandler(this.pastePToolStripMenuItem_Click);
            // 
            // toolStripButtonDelete
            // 
            this.toolStripButtonDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButtonDelete, "toolStripButtonDelete");
            this.toolStripButtonDelete.Name = "toolStripButtonDelete";
            this.toolStripButtonDelete.Click += new System.EventHandler(this.deleteDToolStripMenuItem_Click);
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            resources.ApplyResources(this.toolStripSeparator13, "toolStripSeparator13");
            // 
            // toolStripButtonSelectAll
            // 
            this.toolStripButtonSelectAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButtonSelectAll, "toolStripButtonSelectAll");
            this.toolStripButtonSelectAll.Name = "toolStripButtonSelectAll";
            this.toolStripButtonSelectAll.Click += new System.EventHandler(this.selectAllLToolStripMenuItem_Click);
            // 
            // toolStripSeparator14
            // 
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            resources.ApplyResources(this.toolStripSeparator14, "toolStripSeparator14");
            // 
            // toolStripButtonGroup
            // 
            this.toolStripButtonGroup.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButtonGroup, "toolStripButtonGroup");
            this.toolStripButtonGroup.Name = "toolStripButtonGroup";
            this.toolStripButtonGroup.Click += new System.EventHandler(this.groupEToolStripMenuItem_Click);
            // 
            // toolStripButtonUnGroup
            // 
            this.toolStripButtonUnGroup.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButtonUnGroup, "toolStripButtonUnGroup");
            this.toolStripButtonUnGroup.Name = "toolStripButtonUnGroup";
            this.toolStripButtonUnGroup.Click += new System.EventHandler(this.unGroupUToolStripMenuItem_Click);
            // 
            // toolStripSeparator15
            // 
            this.toolStripSeparator15.Name = "toolStripSeparator15";
            resources.ApplyResources(this.toolStripSeparator15, "toolStripSeparator15");
            // 
            // toolStripButtonBringToFront
            // 
            this.toolStripButtonBringToFront.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButtonBringToFront, "toolStripButtonBringToFront");
            this.toolStripButtonBringToFront.Name = "toolStripButtonBringToFront";
            this.toolStripButtonBringToFront.Click += new System.EventHandler(this.bringToFrontToolStripMenuItem_Click);
            // 
            // toolStripButtonSendToBack
            // 
            this.toolStripButtonSendToBack.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButtonSendToBack, "toolStripButtonSendToBack");
            this.toolStripButtonSendToBack.Name = "toolStripButtonSendToBack";
            this.toolStripButtonSendToBack.Click += new System.EventHandler(this.sendToBackToolStripMenuItem_Click);
            // 
            // toolStripSeparator16
            // 
            this.toolStripSeparator16.Name = "toolStripSeparator16";
            resources.ApplyResources(this.toolStripSeparator16, "toolStripSeparator16");
            // 
            // toolStripButtonAlignLefts
            // 
            this.toolStripButtonAlignLefts.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButtonAlignLefts, "toolStripButtonAlignLefts");
            this.toolStripButtonAlignLefts.Name = "toolStripButtonAlignLefts";
            this.toolStripButtonAlignLefts.Click += new System.EventHandler(this.alignToolStripMenuItem_Click);
            // 
            // toolStripButtonAlignCenters
            // 
            this.toolStripButtonAlignCenters.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButtonAlignCenters, "toolStripButtonAlignCenters");
            this.toolStripButtonAlignCenters.Name = "toolStripButtonAlignCenters";
            this.toolStripButtonAlignCenters.Click += new System.EventHandler(this.alignToolStripMenuItem_Click);
            // 
            // toolStripButtonAlignRights
            // 
            this.toolStripButtonAlignRights.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButtonAlignRights, "toolStripButtonAlignRights");
            this.toolStripButtonAlignRights.Name = "toolStripButtonAlignRights";
            this.toolStripButtonAlignRights.Click += new System.EventHandler(this.alignToolStripMenuItem_Click);
            // 
            // toolStripButtonAlignTops
            // 
            this.toolStripButtonAlignTops.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButtonAlignTops, "toolStripButtonAlignTops");
            this.toolStripButtonAlignTops.Name = "toolStripButtonAlignTops";
            this.toolStripButtonAlignTops.Click += new System.EventHandler(this.alignToolStripMenuItem_Click);
            // 
            // toolStripButtonAlignMiddles
            // 
            this.toolStripButtonAlignMiddles.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButtonAlignMiddles, "toolStripButtonAlignMiddles");
            this.toolStripButtonAlignMiddles.Name = "toolStripButtonAlignMiddles";
            this.toolStripButtonAlignMiddles.Click += new System.EventHandler(this.alignToolStripMenuItem_Click);
            // 
            // toolStripButtonAlignBottoms
            // 
            this.toolStripButtonAlignBottoms.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButtonAlignBottoms, "toolStripButtonAlignBottoms");
            this.toolStripButtonAlignBottoms.Name = "toolStripButtonAlignBottoms";
            this.toolStripButtonAlignBottoms.Click += new System.EventHandler(this.alignToolStripMenuItem_Click);
            // 
            // toolStripSeparator17
            // 
            this.toolStripSeparator17.Name = "toolStripSeparator17";
            resources.ApplyResources(this.toolStripSeparator17, "toolStripSeparator17");
            // 
            // toolStripButtonAlignFitToGrid
            // 
            this.toolStripButtonAlignFitToGrid.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButtonAlignFitToGrid, "toolStripButtonAlignFitToGrid");
            this.toolStripButtonAlignFitToGrid.Name = "toolStripButtonAlignFitToGrid";
            this.toolStripButtonAlignFitToGrid.Click += new System.EventHandler(this.alignToolStripMenuItem_Click);
            // 
            // toolStripSeparator18
            // 
            this.toolStripSeparator18.Name = "toolStripSeparator18";
            resources.ApplyResources(this.toolStripSeparator18, "toolStripSeparator18");
            // 
            // toolStripButtonMakeHorizontalSpaceingEqual
            // 
            this.toolStripButtonMakeHorizontalSpaceingEqual.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButtonMakeHorizontalSpaceingEqual, "toolStripButtonMakeHorizontalSpaceingEqual");
            this.toolStripButtonMakeHorizontalSpaceingEqual.Name = "toolStripButtonMakeHorizontalSpaceingEqual";
            this.toolStripButtonMakeHorizontalSpaceingEqual.Click += new System.EventHandler(this.spacingEqualToolStripMenuItem_Click);
            // 
            // toolStripButtonMakeVerticalSpaceingEqual
            // 
            this.toolStripButtonMakeVerticalSpaceingEqual.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButtonMakeVerticalSpaceingEqual, "toolStripButtonMakeVerticalSpaceingEqual");
            this.toolStripButtonMakeVerticalSpaceingEqual.Name = "toolStripButtonMakeVerticalSpaceingEqual";
            this.toolStripButtonMakeVerticalSpaceingEqual.Click += new System.EventHandler(this.spacingEqualToolStripMenuItem_Click);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            resources.ApplyResources(this.toolStripSeparator12, "toolStripSeparator12");
            // 
            // toolStripButtonRotate
            // 
            this.toolStripButtonRotate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButtonRotate, "toolStripButtonRotate");
            this.toolStripButtonRotate.Name = "toolStripButtonRotate";
            // 
            // toolStripButtonFlip
            // 
            this.toolStripButtonFlip.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButtonFlip, "toolStripButtonFlip");
            this.toolStripButtonFlip.Name = "toolStripButtonFlip";
            // 
            // toolStripSeparator19
            // 
            this.toolStripSeparator19.Name = "toolStripSeparator19";
            resources.ApplyResources(this.toolStripSeparator19, "toolStripSeparator19");
            // 
            // toolStripButtonZoomReset
            // 
            this.toolStripButtonZoomReset.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButtonZoomReset, "toolStripButtonZoomReset");
            this.toolStripButtonZoomReset.Name = "toolStripButtonZoomReset";
            this.toolStripButtonZoomReset.Click += new System.EventHandler(this.toolStripButtonZoomReset_Click);
            // 
            // toolStripButtonZoomIn
            // 
            this.toolStripButtonZoomIn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButtonZoomIn, "toolStripButtonZoomIn");
            this.toolStripButtonZoomIn.Name = "toolStripButtonZoomIn";
            this.toolStripButtonZoomIn.Click += new System.EventHandler(this.toolStripButtonZoomIn_Click);
            // 
            // toolStripNumericUpDownZoomSize
            // 
            resources.ApplyResources(this.toolStripNumericUpDownZoomSize, "toolStripNumericUpDownZoomSize");
            this.toolStripNumericUpDownZoomSize.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.toolStripNumericUpDownZoomSize.Margin = new System.Windows.Forms.Padding(0);
            this.toolStripNumericUpDownZoomSize.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.toolStripNumericUpDownZoomSize.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.toolStripNumericUpDownZoomSize.Name = "toolStripNumericUpDownZoomSize";
            this.toolStripNumericUpDownZoomSize.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.toolStripNumericUpDownZoomSize.ValueChanged += new System.EventHandler(this.toolStripNumericUpDownZoomSize_ValueChanged);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            resources.ApplyResources(this.toolStripLabel1, "toolStripLabel1");
            // 
            // toolStripButtonZoomOut
            // 
            this.toolStripButtonZoomOut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButtonZoomOut, "toolStripButtonZoomOut");
            this.toolStripButtonZoomOut.Name = "toolStripButtonZoomOut";
            this.toolStripButtonZoomOut.Click += new System.EventHandler(this.toolStripButtonZoomOut_Click);
            // 
            // toolStripPanel
            // 
            this.toolStripPanel.Controls.Add(this.toolStripPartsState);
            this.toolStripPanel.Controls.Add(this.toolStripWindow);
            this.toolStripPanel.Controls.Add(this.toolStripEdit);
            this.toolStripPanel.Controls.Add(this.toolStripTool);
            this.toolStripPanel.Controls.Add(this.toolStripStandard);
            resources.ApplyResources(this.toolStripPanel, "toolStripPanel");
            this.toolStripPanel.Name = "toolStripPanel";
            this.toolStripPanel.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.toolStripPanel.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            // 
            // toolStripPartsState
            // 
            resources.ApplyResources(this.toolStripPartsState, "toolStripPartsState");
            this.toolStripPartsState.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabelPartsState,
            this.toolStripRadioButtonPartsState0,
            this.toolStripRadioButtonPartsState1,
            this.toolStripRadioButtonPartsState2,
            this.toolStripRadioButtonPartsState3,
            this.toolStripRadioButtonPartsState4,
            this.toolStripRadioButtonPartsState5,
            this.toolStripRadioButtonPartsState6,
            this.toolStripRadioButtonPartsState7,
            this.toolStripRadioButtonPartsState8,
            this.toolStripRadioButtonPartsState9,
            this.toolStripRadioButtonPartsStateA,
            this.toolStripRadioButtonPartsStateB,
            this.toolStripRadioButtonPartsStateC,
            this.toolStripRadioButtonPartsStateD,
            this.toolStripRadioButtonPartsStateE,
            this.toolStripRadioButtonPartsStateF,
            this.toolStripSeparator22,
            this.toolStripLabel2,
            this.toolStripTextBoxPartsStateValue});
            this.toolStripPartsState.Name = "toolStripPartsState";
            // 
            // toolStripLabelPartsState
            // 
            this.toolStripLabelPartsState.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(146)))), ((int)(((byte)(73)))));
            this.toolStripLabelPartsState.Name = "toolStripLabelPartsState";
            resources.ApplyResources(this.toolStripLabelPartsState, "toolStripLabelPartsState");
            // 
            // toolStripRadioButtonPartsState0
            // 
            this.toolStripRadioButtonPartsState0.BackColor = System.Drawing.Color.White;
            this.toolStripRadioButtonPartsState0.Checked = false;
            this.toolStripRadioButtonPartsState0.Name = "toolStripRadioButtonPartsState0";
            resources.ApplyResources(this.toolStripRadioButtonPartsState0, "toolStripRadioButtonPartsState0");
            this.toolStripRadioButtonPartsState0.CheckChanged += new System.EventHandler(this.toolStripRadioButtonPartsState_CheckChanged);
            // 
            // toolStripRadioButtonPartsState1
            // 
            this.toolStripRadioButtonPartsState1.BackColor = System.Drawing.Color.White;
            this.toolStripRadioButtonPartsState1.Checked = false;
            this.toolStripRadioButtonPartsState1.Name = "toolStripRadioButtonPartsState1";
            resources.ApplyResources(this.toolStripRadioButtonPartsState1, "toolStripRadioButtonPartsState1");
            this.toolStripRadioButtonPartsState1.CheckChanged += new System.EventHandler(this.toolStripRadioButtonPartsState_CheckChanged);
            // 
            // toolStripRadioButtonPartsState2
            // 
            this.toolStripRadioButtonPartsState2.BackColor = System.Drawing.Color.White;
            this.toolStripRadioButtonPartsState2.Checked = false;
            this.toolStripRadioButtonPartsState2.Name = "toolStripRadioButtonPartsState2";
            resources.ApplyResources(this.toolStripRadioButtonPartsState2, "toolStripRadioButtonPartsState2");
            this.toolStripRadioButtonPartsState2.CheckChanged += new System.EventHandler(this.toolStripRadioButtonPartsState_CheckChanged);
            // 
            // toolStripRadioButtonPartsState3
            // 
            this.toolStripRadioButtonPartsState3.BackColor = System.Drawing.Color.White;
            this.toolStripRadioButtonPartsState3.Checked = false;
            this.toolStripRadioButtonPartsState3.Name = "toolStripRadioButtonPartsState3";
            resources.ApplyResources(this.toolStripRadioButtonPartsState3, "toolStripRadioButtonPartsState3");
            this.toolStripRadioButtonPartsState3.CheckChanged += new System.EventHandler(this.toolStripRadioButtonPartsState_CheckChanged);
            // 
            // toolStripRadioButtonPartsState4
            // 
            this.toolStripRadioButtonPartsState4.BackColor = System.Drawing.Color.White;
            this.toolStripRadioButtonPartsState4.Checked = false;
            this.toolStripRadioButtonPartsState4.Name = "toolStripRadioButtonPartsState4";
            resources.ApplyResources(this.toolStripRadioButtonPartsState4, "toolStripRadioButtonPartsState4");
            this.toolStripRadioButtonPartsState4.CheckChanged += new System.EventHandler(this.toolStripRadioButtonPartsState_CheckChanged);
            // 
            // toolStripRadioButtonPartsState5
            // 
            this.toolStripRadioButtonPartsState5.BackColor = System.Drawing.Color.White;
            this.toolStripRadioButtonPartsState5.Checked = false;
            this.toolStripRadioButtonPartsState5.Name = "toolStripRadioButtonPartsState5";
            resources.ApplyResources(this.toolStripRadioButtonPartsState5, "toolStripRadioButtonPartsState5");
            this.toolStripRadioButtonPartsState5.CheckChanged += new System.EventHandler(this.toolStripRadioButtonPartsState_CheckChanged);
            // 
            // toolStripRadioButtonPartsState6
            // 
            this.toolStripRadioButtonPartsState6.BackColor = System.Drawing.Color.White;
            this.toolStripRadioButtonPartsState6.Checked = false;
            this.toolStripRadioButtonPartsState6.Name = "toolStripRadioButtonPartsState6";
            resources.ApplyResources(this.toolStripRadioButtonPartsState6, "toolStripRadioButtonPartsState6");
            this.toolStripRadioButtonPartsState6.CheckChanged += new System.EventHandler(this.toolStripRadioButtonPartsState_CheckChanged);
            // 
            // toolStripRadioButtonPartsState7
            // 
            this.toolStripRadioButtonPartsState7.BackColor = System.Drawing.Color.White;
            this.toolStripRadioButtonPartsState7.Checked = false;
            this.toolStripRadioButtonPartsState7.Name = "toolStripRadioButtonPartsState7";
            resources.ApplyResources(this.toolStripRadioButtonPartsState7, "toolStripRadioButtonPartsState7");
            this.toolStripRadioButtonPartsState7.CheckChanged += new System.EventHandler(this.toolStripRadioButtonPartsState_CheckChanged);
            // 
            // toolStripRadioButtonPartsState8
            // 
            this.toolStripRadioButtonPartsState8.BackColor = System.Drawing.Color.White;
            this.toolStripRadioButtonPartsState8.Checked = false;
            this.toolStripRadioButtonPartsState8.Name = "toolStripRadioButtonPartsState8";
            resources.ApplyResources(this.toolStripRadioButtonPartsState8, "toolStripRadioButtonPartsState8");
            this.toolStripRadioButtonPartsState8.CheckChanged += new System.EventHandler(this.toolStripRadioButtonPartsState_CheckChanged);
            // 
            // toolStripRadioButtonPartsState9
            // 
            this.toolStripRadioButtonPartsState9.BackColor = System.Drawing.Color.White;
            this.toolStripRadioButtonPartsState9.Checked = false;
            this.toolStripRadioButtonPartsState9.Name = "toolStripRadioButtonPartsState9";
            resources.ApplyResources(this.toolStripRadioButtonPartsState9, "toolStripRadioButtonPartsState9");
            this.toolStripRadioButtonPartsState9.CheckChanged += new System.EventHandler(this.toolStripRadioButtonPartsState_CheckChanged);
            // 
            // toolStripRadioButtonPartsStateA
            // 
            this.toolStripRadioButtonPartsStateA.BackColor = System.Drawing.Color.White;
            this.toolStripRadioButtonPartsStateA.Checked = false;
            this.toolStripRadioButtonPartsStateA.Name = "toolStripRadioButtonPartsStateA";
            resources.ApplyResources(this.toolStripRadioButtonPartsStateA, "toolStripRadioButtonPartsStateA");
            this.toolStripRadioButtonPartsStateA.CheckChanged += new System.EventHandler(this.toolStripRadioButtonPartsState_CheckChanged);
            // 
            // toolStripRadioButtonPartsStateB
            // 
            this.toolStripRadioButtonPartsStateB.BackColor = System.Drawing.Color.White;
            this.toolStripRadioButtonPartsStateB.Checked = false;
            this.toolStripRadioButtonPartsStateB.Name = "toolStripRadioButtonPartsStateB";
            resources.ApplyResources(this.toolStripRadioButtonPartsStateB, "toolStripRadioButtonPartsStateB");
            this.toolStripRadioButtonPartsStateB.CheckChanged += new System.EventHandler(this.toolStripRadioButtonPartsState_CheckChanged);
            // 
            // toolStripRadioButtonPartsStateC
            // 
            this.toolStripRadioButtonPartsStateC.BackColor = System.Drawing.Color.White;
            this.toolStripRadioButtonPartsStateC.Checked = false;
            this.toolStripRadioButtonPartsStateC.Name = "toolStripRadioButtonPartsStateC";
            resources.ApplyResources(this.toolStripRadioButtonPartsStateC, "toolStripRadioButtonPartsStateC");
            this.toolStripRadioButtonPartsStateC.CheckChanged += new System.EventHandler(this.toolStripRadioButtonPartsState_CheckChanged);
            // 
            // toolStripRadioButtonPartsStateD
            // 
            this.toolStripRadioButtonPartsStateD.BackColor = System.Drawing.Color.White;
            this.toolStripRadioButtonPartsStateD.Checked = false;
            this.toolStripRadioButtonPartsStateD.Name = "toolStripRadioButtonPartsStateD";
            resources.ApplyResources(this.toolStripRadioButtonPartsStateD, "toolStripRadioButtonPartsStateD");
            this.toolStripRadioButtonPartsStateD.CheckChanged += new System.EventHandler(this.toolStripRadioButtonPartsState_CheckChanged);
            // 
            // toolStripRadioButtonPartsStateE
            // 
            this.toolStripRadioButtonPartsStateE.BackColor = System.Drawing.Color.White;
            this.toolStripRadioButtonPartsStateE.Checked = false;
            this.toolStripRadioButtonPartsStateE.Name = "toolStripRadioButtonPartsStateE";
            resources.ApplyResources(this.toolStripRadioButtonPartsStateE, "toolStripRadioButtonPartsStateE");
            this.toolStripRadioButtonPartsStateE.CheckChanged += new System.EventHandler(this.toolStripRadioButtonPartsState_CheckChanged);
            // 
            // toolStripRadioButtonPartsStateF
            // 
            this.toolStripRadioButtonPartsStateF.BackColor = System.Drawing.Color.White;
            this.toolStripRadioButtonPartsStateF.Checked = false;
            this.toolStripRadioButtonPartsStateF.Name = "toolStripRadioButtonPartsStateF";
            resources.ApplyResources(this.toolStripRadioButtonPartsStateF, "toolStripRadioButtonPartsStateF");
            this.toolStripRadioButtonPartsStateF.CheckChanged += new System.EventHandler(this.toolStripRadioButtonPartsState_CheckChanged);
            // 
            // toolStripSeparator22
            // 
            this.toolStripSeparator22.Name = "toolStripSeparator22";
            resources.ApplyResources(this.toolStripSeparator22, "toolStripSeparator22");
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Name = "toolStripLabel2";
            resources.ApplyResources(this.toolStripLabel2, "toolStripLabel2");
            // 
            // toolStripTextBoxPartsStateValue
            // 
            resources.ApplyResources(this.toolStripTextBoxPartsStateValue, "toolStripTextBoxPartsStateValue");
            this.toolStripTextBoxPartsStateValue.Name = "toolStripTextBoxPartsStateValue";
            this.toolStripTextBoxPartsStateValue.KeyDown += new System.Windows.Forms.KeyEventHandler(this.toolStripTextBoxPartsStateValue_KeyDown);
            this.toolStripTextBoxPartsStateValue.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.toolStripTextBoxPartsStateValue_KeyPress);
            // 
            // toolStripWindow
            // 
            resources.ApplyResources(this.toolStripWindow, "toolStripWindow");
            this.toolStripWindow.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabelWindow,
            this.toolStripButtonAllHide,
            this.toolStripButtonAllShow,
            this.toolStripButtonResetLayout});
            this.toolStripWindow.Name = "toolStripWindow";
            // 
            // toolStripLabelWindow
            // 
            this.toolStripLabelWindow.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(146)))), ((int)(((byte)(73)))));
            this.toolStripLabelWindow.Name = "toolStripLabelWindow";
            resources.ApplyResources(this.toolStripLabelWindow, "toolStripLabelWindow");
            // 
            // toolStripButtonAllHide
            // 
            this.toolStripButtonAllHide.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButtonAllHide, "toolStripButtonAllHide");
            this.toolStripButtonAllHide.Name = "toolStripButtonAllHide";
            this.toolStripButtonAllHide.Click += new System.EventHandler(this.allHideHToolStripMenuItem_Click);
            // 
            // toolStripButtonAllShow
            // 
            this.toolStripButtonAllShow.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButtonAllShow, "toolStripButtonAllShow");
            this.toolStripButtonAllShow.Name = "toolStripButtonAllShow";
            this.toolStripButtonAllShow.Click += new System.EventHandler(this.allShowSToolStripMenuItem_Click);
            // 
            // toolStripButtonResetLayout
            // 
            this.toolStripButtonResetLayout.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButtonResetLayout, "toolStripButtonResetLayout");
            this.toolStripButtonResetLayout.Name = "toolStripButtonResetLayout";
            this.toolStripButtonResetLayout.Click += new System.EventHandler(this.resetLayoutRToolStripMenuItem_Click);
            // 
            // toolStripStandard
            // 
            resources.ApplyResources(this.toolStripStandard, "toolStripStandard");
            this.toolStripStandard.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabelStandard,
            this.toolStripButtonNew,
            this.toolStripButtonOpen,
            this.toolStripButtonSave,
            this.toolStripButtonSaveAs,
            this.toolStripSeparator11,
            this.toolStripButtonImport});
            this.toolStripStandard.Name = "toolStripStandard";
            // 
            // toolStripLabelStandard
            // 
            this.toolStripLabelStandard.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(146)))), ((int)(((byte)(73)))));
            this.toolStripLabelStandard.Name = "toolStripLabelStandard";
            resources.ApplyResources(this.toolStripLabelStandard, "toolStripLabelStandard");
            // 
            // toolStripButtonNew
            // 
            this.toolStripButtonNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButtonNew, "toolStripButtonNew");
            this.toolStripButtonNew.Name = "toolStripButtonNew";
            this.toolStripButtonNew.Click += new System.EventHandler(this.newNToolStripMenuItem_Click);
            // 
            // toolStripButtonOpen
            // 
            this.toolStripButtonOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButtonOpen, "toolStripButtonOpen");
            this.toolStripButtonOpen.Name = "toolStripButtonOpen";
            this.toolStripButtonOpen.Click += new System.EventHandler(this.openOToolStripMenuItem_Click);
            // 
            // toolStripButtonSave
            // 
            this.toolStripButtonSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButtonSave, "toolStripButtonSave");
            this.toolStripButtonSave.Name = "toolStripButtonSave";
            this.toolStripButtonSave.Click += new System.EventHandler(this.saveSToolStripMenuItem_Click);
            // 
            // toolStripButtonSaveAs
            // 
            this.toolStripButtonSaveAs.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButtonSaveAs, "toolStripButtonSaveAs");
            this.toolStripButtonSaveAs.Name = "toolStripButtonSaveAs";
            this.toolStripButtonSaveAs.Click += new System.EventHandler(this.saveAsAToolStripMenuItem_Click);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            resources.ApplyResources(this.toolStripSeparator11, "toolStripSeparator11");
            // 
            // toolStripButtonImport
            // 
            this.toolStripButtonImport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButtonImport, "toolStripButtonImport");
            this.toolStripButtonImport.Name = "toolStripButtonImport";
            // 
            // toolStripTool
            // 
            resources.ApplyResources(this.toolStripTool, "toolStripTool");
            this.toolStripTool.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabelTool,
            this.toolStripButtonErrorCheck,
            this.toolStripButtonInfo,
            this.toolStripButtonCompare,
            this.toolStripButtonBuild,
            this.toolStripButtonTransfer,
            this.toolStripSeparator20,
            this.toolStripButtonPreview,
            this.toolStripButtonSymbol,
            this.tbtnExpression,
            this.toolStripButtonUserAccounts,
            this.toolStripButtonStringTable,
            this.tsbtnPictureTable,
            this.toolStripButtonCrossReference,
            this.toolStripSeparator21,
            this.toolStripButtonPreference});
            this.toolStripTool.Name = "toolStripTool";
            // 
            // toolStripLabelTool
            // 
            this.toolStripLabelTool.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(146)))), ((int)(((byte)(73)))));
            this.toolStripLabelTool.Name = "toolStripLabelTool";
            resources.ApplyResources(this.toolStripLabelTool, "toolStripLabelTool");
            // 
            // toolStripButtonErrorCheck
            // 
            this.toolStripButtonErrorCheck.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButtonErrorCheck, "toolStripButtonErrorCheck");
            this.toolStripButtonErrorCheck.Name = "toolStripButtonErrorCheck";
            this.toolStripButtonErrorCheck.Click += new System.EventHandler(this.errorCheckCToolStripMenuItem_Click);
            // 
            // toolStripButtonInfo
            // 
            this.toolStripButtonInfo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonInfo.Image = global::belnofen.rgp30.designer.Properties.Resources.CodeInformation_16x;
            this.toolStripButtonInfo.Name = "toolStripButtonInfo";
            resources.ApplyResources(this.toolStripButtonInfo, "toolStripButtonInfo");
            this.toolStripButtonInfo.Click += new System.EventHandler(this.toolStripButtonInfo_Click);
            // 
            // toolStripButtonCompare
            // 
            this.toolStripButtonCompare.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonCompare.Image = global::belnofen.rgp30.designer.Properties.Resources.SchemaCompare_16x;
            this.toolStripButtonCompare.Name = "toolStripButtonCompare";
            resources.ApplyResources(this.toolStripButtonCompare, "toolStripButtonCompare");
            this.toolStripButtonCompare.Click += new System.EventHandler(this.compareToolStripMenuItem_Click);
            // 
            // toolStripButtonBuild
            // 
            this.toolStripButtonBuild.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButtonBuild, "toolStripButtonBuild");
            this.toolStripButtonBuild.Name = "toolStripButtonBuild";
            this.toolStripButtonBuild.Click += new System.EventHandler(this.buildBToolStripMenuItem_Click);
            // 
            // toolStripButtonTransfer
            // 
            this.toolStripButtonTransfer.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButtonTransfer, "toolStripButtonTransfer");
            this.toolStripButtonTransfer.Name = "toolStripButtonTransfer";
            this.toolStripButtonTransfer.Click += new System.EventHandler(this.transferTToolStripMenuItem_Click);
            // 
            // toolStripSeparator20
            // 
            this.toolStripSeparator20.Name = "toolStripSeparator20";
            resources.ApplyResources(this.toolStripSeparator20, "toolStripSeparator20");
            // 
            // toolStripButtonPreview
            // 
            this.toolStripButtonPreview.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButtonPreview, "toolStripButtonPreview");
            this.toolStripButtonPreview.Name = "toolStripButtonPreview";
            this.toolStripButtonPreview.Click += new System.EventHandler(this.previewPToolStripMenuItem_Click);
            // 
            // toolStripButtonSymbol
            // 
            this.toolStripButtonSymbol.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButtonSymbol, "toolStripButtonSymbol");
            this.toolStripButtonSymbol.Name = "toolStripButtonSymbol";
            this.toolStripButtonSymbol.Click += new System.EventHandler(this.symbolMenuItem_Click);
            // 
            // tbtnExpression
            // 
            this.tbtnExpression.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tbtnExpression, "tbtnExpression");
            this.tbtnExpression.Name = "tbtnExpression";
            this.tbtnExpression.Click += new System.EventHandler(this.cmdExpression_Click);
            // 
            // toolStripButtonUserAccounts
            // 
            this.toolStripButtonUserAccounts.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButtonUserAccounts, "toolStripButtonUserAccounts");
            this.toolStripButtonUserAccounts.Name = "toolStripButtonUserAccounts";
            this.toolStripButtonUserAccounts.Click += new System.EventHandler(this.userAccountMenuItem_Click);
            // 
            // toolStripButtonStringTable
            // 
            this.toolStripButtonStringTable.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButtonStringTable, "toolStripButtonStringTable");
            this.toolStripButtonStringTable.Name = "toolStripButtonStringTable";
            this.toolStripButtonStringTable.Click += new System.EventHandler(this.stringTableMenuItem_Click);
            // 
            // tsbtnPictureTable
            // 
            this.tsbtnPictureTable.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbtnPictureTable, "tsbtnPictureTable");
            this.tsbtnPictureTable.Name = "tsbtnPictureTable";
            this.tsbtnPictureTable.Click += new System.EventHandler(this.mnuPictureTable_Click);
            // 
            // toolStripButtonCrossReference
            // 
            this.toolStripButtonCrossReference.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButtonCrossReference, "toolStripButtonCrossReference");
            this.toolStripButtonCrossReference.Name = "toolStripButtonCrossReference";
            // 
            // toolStripSeparator21
            // 
            this.toolStripSeparator21.Name = "toolStripSeparator21";
            resources.ApplyResources(this.toolStripSeparator21, "toolStripSeparator21");
            // 
            // toolStripButtonPreference
            // 
            this.toolStripButtonPreference.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButtonPreference, "toolStripButtonPreference");
            this.toolStripButtonPreference.Name = "toolStripButtonPreference";
            this.toolStripButtonPreference.Click += new System.EventHandler(this.preferenceOToolStripMenuItem_Click);
            // 
            // dlgOpen
            // 
            resources.ApplyResources(this.dlgOpen, "dlgOpen");
            // 
            // dlgSave
            // 
            resources.ApplyResources(this.dlgSave, "dlgSave");
            // 
            // tmr
            // 
            this.tmr.Interval = 1000;
            this.tmr.Tick += new System.EventHandler(this.tmr_Tick);
            // 
            // FMain
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.toolStripPanel);
            this.Controls.Add(this.menuStrip);
            this.DoubleBuffered = true;
            this.KeyPreview = true;
            this.Name = "FMain";
            this.RestoreWindowState = true;
            this.TopMost = true;
            this.Load += new System.EventHandler(this.FMain_Load);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1DockingManager)).EndInit();
            this.panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandDockMain)).EndInit();
            this.c1CommandDockMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1DockingTabMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandDockBottom)).EndInit();
            this.c1CommandDockBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1DockingTabBottomCenter)).EndInit();
            this.c1DockingTabBottomCenter.ResumeLayout(false);
            this.c1DockingTabPageOutput.ResumeLayout(false);
            this.c1DockingTabPageAddressList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandDockLeft)).EndInit();
            this.c1CommandDockLeft.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1DockingTabLeft)).EndInit();
            this.c1DockingTabLeft.ResumeLayout(false);
            this.c1DockingTabPageProjectExplorer.ResumeLayout(false);
            this.c1DockingTabPagePartsBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandDockRight)).EndInit();
            this.c1CommandDockRight.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1DockingTabTopRight)).EndInit();
            this.c1DockingTabTopRight.ResumeLayout(false);
            this.c1DockingTabPagePartsList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1DockingTabBottomRight)).EndInit();
            this.c1DockingTabBottomRight.ResumeLayout(false);
            this.c1DockingTabPageProperty.ResumeLayout(false);
            this.toolStripEdit.ResumeLayout(false);
            this.toolStripEdit.PerformLayout();
            this.toolStripPanel.ResumeLayout(false);
            this.toolStripPanel.PerformLayout();
            this.toolStripPartsState.ResumeLayout(false);
            this.toolStripPartsState.PerformLayout();
            this.toolStripWindow.ResumeLayout(false);
            this.toolStripWindow.PerformLayout();
            this.toolStripStandard.ResumeLayout(false);
            this.toolStripStandard.PerformLayout();
            this.toolStripTool.ResumeLayout(false);
            this.toolStripTool.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }
}
