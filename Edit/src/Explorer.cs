/*
 * Shows a model's sections and scene items as a tree, keeps a multi-node selection, and shows or
 * edits the selected item's properties in a side panel. Display creates one shared window around
 * native model and view pointers, and loading it runs Init, rebuilds the tree and sets up the
 * menu. Each tree node's Tag holds its scene item. A click goes through BeforeSelect, which
 * records the modifier keys, then AfterSelect, which runs ProcessSelection and refreshes the
 * panel. Menu actions and buttons call the model editor or the model, then rebuild the tree or
 * redraw the view. Position-form events transform the selected sections while a static flag stops
 * OnEvent from rebuilding the tree.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using GeomProxy;
using Edit;

namespace Edit
{
	public class Explorer : System.Windows.Forms.Form
	{
		/// <summary>
		/// The one window that Display reuses and OnEvent refreshes; OnFormClosing clears it only
		/// when a model is attached.
		/// </summary>
		private static Explorer m_theExplorer = null;

		/// <summary>
		/// Null until AttachModel or Display supplies a model; most actions return early while it
		/// is null.
		/// </summary>
		ModelNet					m_model;
		/// <summary>
		/// Item shown in the property panel; ClearSelection sets it to null, so rebuilding the tree
		/// empties the panel.
		/// </summary>
		SceneItemManaged			m_SelectedItem = null;
		/// <summary>
		/// Node renamed by SetCurrentItemName; it is set together with m_SelectedItem in
		/// AfterSelect and SelectItem.
		/// </summary>
		System.Windows.Forms.TreeNode m_SelectedNode = null;
		/// <summary>
		/// True while UpdateSelectedItemBlock fills the controls, so the checkbox handlers ignore
		/// changes made by code.
		/// </summary>
		bool m_bWorkingUpdatePage = false;
		/// <summary>
		/// Static, because the static OnEvent reads it; the transform handlers clear it so model
		/// events raised during their loops don't rebuild the tree.
		/// </summary>
		static bool fEnableUpdateOnModelChange = true;

		/// <summary>
		/// Each value times two is the icon index of the item's image pair: even for normal, odd
		/// for the current section. For example, eViewPointIdx 6 gives images 12 and 13. The order
		/// must stay in step with the key list in InitializeComponent.
		/// </summary>
		private enum ClassTypeIndex
		{	
			__ErrorIdx					=-1,

			eC3DSectionIdx              = 0,
			eCSectSORIdx                = 1,
			eMeshSectBaseIdx            = 2, 
            ePointArraySectionIdx       = 3,                    
            eLabel3DIdx                 = 4,         
            eSegmentStripSectionIdx     = 5,         
            eViewPointIdx               = 6, 
            eLineSectionIdx             = 7,       
            eOverlayIdx                 = 8,
			eMeasurementIdx             = 9,
			eSectionOccIdx              = 10,
            eBRepTextSectionIdx         = 11,
            eBRepCharSectionIdx         = 12,
            eSmartLabelIdx              = 13
		}

		/// <summary>
		/// The constructor sets this to null, so this instance is never used; a view arrives only
		/// through AttachView or Display.
		/// </summary>
		private ViewAdapterManaged m_viewAdaptor = new ViewAdapterManaged();
		/// <summary>
		/// Replaceable through AttachModelEditor; it is linked to the view whenever both are
		/// present.
		/// </summary>
		private ModelEditorManaged m_modelEditor = new ModelEditorManaged();
		/// <summary>
		/// Shared position and orientation window; btnPosition shows it, EventClosePOForm hides it,
		/// and the constructor subscribes to its events.
		/// </summary>
		private PositionAndOrientationForm m_poForm = new PositionAndOrientationForm();

		private enum Functionality
		{
			eView = 0, 
			eImmediateOperations = 1,
			eEditors = 2
		}

		/// <summary>
		/// Set from Control.ModifierKeys in BeforeSelect and reset by ProcessSelection after it
		/// uses them.
		/// </summary>
		bool m_bControlDown = false;
		bool m_bShiftDown = false;
	
		/// <summary>
		/// Stops the AfterSelect raised when ProcessSelection sets SelectedNode itself from running
		/// ProcessSelection again.
		/// </summary>
		bool m_bWorking = false;
		/// <summary>
		/// Anchor for Shift range selection; UpdateTree resets it because its nodes are discarded.
		/// </summary>
		TreeNode m_nodePrevSelection = null;

		/// <summary>
		/// Selected tree nodes, bound to ModelTreeView; its SelectionChanged event keeps the
		/// position form in step.
		/// </summary>
		TreeNodesSelectionSet m_selection;
		/// <summary>
		/// Read from the view adapter by UpdateNotify; while false, selection changes are not
		/// passed to the view.
		/// </summary>
		bool m_bNotify = false;
		/// <summary>
		/// Client ID given to Display, passed back to the model on close to unregister.
		/// </summary>
		IntPtr m_ClientID_EventNotify;

		System.ComponentModel.IContainer components;
		private System.Windows.Forms.SplitContainer TreeViewAndControlsSplitContainer;
		private System.Windows.Forms.TreeView ModelTreeView;
		private System.Windows.Forms.MenuStrip mExplorerMenu;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
		private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem detachToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem joinToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem hideToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem showToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem selectAllToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem clearSelectionToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem hideAllToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem showAllToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem joinToCurToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem subtractToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem replicateToolStripMenuItem;
		private System.Windows.Forms.GroupBox ItemControlsGroupBox;
		private System.Windows.Forms.Button bnGoTo;
		private System.Windows.Forms.Button bnSetCurrent;
		private System.Windows.Forms.CheckBox cbShowLocalFrame;
		private System.Windows.Forms.CheckBox cbVisible;
		private System.Windows.Forms.Label lblLayer;
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.Label lblObjectType;
		private System.Windows.Forms.Label lblItemType;
		private System.Windows.Forms.Label lblChangePosition;
		private System.Windows.Forms.Label lblItemTypeValue;
		private System.Windows.Forms.Label lblLayerValue;
		private System.Windows.Forms.TextBox tbName;
		private System.Windows.Forms.Label lblObjectTypeValue;
		private System.Windows.Forms.Button bnDown;
		private System.Windows.Forms.Button bnUp;
		private System.Windows.Forms.ImageList ModelExplorerTreeViewImageList;
        private System.Windows.Forms.Button btnPosition;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem newObjectMainMnuItem;
        /// <summary>
        /// Static copy of the instance image list, set by each constructor, so the last Explorer
        /// created decides its value.
        /// </summary>
        public static ImageList g_EditPolygonPanelImageList;
        public System.Windows.Forms.ImageList EditPolygonPanelImageList;
        private ToolStripMenuItem miActionClearAll;

		/// <summary>
		/// The selection set must be built after InitializeComponent, because it wraps
		/// ModelTreeView. The field-initialized view adapter is dropped here.
		/// </summary>
		public Explorer()
		{
			InitializeComponent();

			m_bWorkingUpdatePage = false;
			m_bNotify = false;
			m_SelectedItem			= null;
			m_SelectedNode			= null;
			m_model					= null;
			m_viewAdaptor			= null;
			m_bControlDown			= false;
			m_bShiftDown			= false;
			m_bWorking				= false;
			m_nodePrevSelection		= null;
			m_selection				= new TreeNodesSelectionSet(ModelTreeView);
			m_selection.SelectionChanged += new TreeNodesSelectionSet.TreeNodesSelectionSetEvent(EventSelectionChanged);

			m_poForm.ApplyTransformation			+= new PositionAndOrientationForm.PositionAndOrientationFormEvent(EventApplyTransformationFromPOForm);
			m_poForm.ResetOrientation				+= new PositionAndOrientationForm.PositionAndOrientationFormEvent(EventResetOrientationFromPOForm);
            m_poForm.CloseForm                      += new PositionAndOrientationForm.PositionAndOrientationFormEvent(EventClosePOForm);
			m_poForm.MoveLocalFrameOrigin		    += new PositionAndOrientationForm.PositionAndOrientationFormEvent(EventMoveLocalFrameOrigin);

            g_EditPolygonPanelImageList = EditPolygonPanelImageList;
		}


		public void AttachModel(ModelNet model)
		{
			m_model = model;
		}

		/// <summary>
		/// Links the editor to the view whenever both exist, so AttachView and AttachModelEditor
		/// can be called in either order.
		/// </summary>
		public void AttachView(ViewAdapterManaged viewAdaptor)
		{
			m_viewAdaptor = viewAdaptor;

			if ((m_viewAdaptor != null) && (m_modelEditor != null))
			{
				m_modelEditor.AttachView(m_viewAdaptor);
			}
		}

		public void AttachModelEditor(ModelEditorManaged modelEditor)
		{
			m_modelEditor = modelEditor;

			if ((m_viewAdaptor != null) && (m_modelEditor != null))
			{
				m_modelEditor.AttachView(m_viewAdaptor);
			}
		}

		public void SetFunctionality(int functionality)
		{
		}

		/// <summary>
		/// With no view adapter, Init reads no notify flag and leaves the editor unset. The model
		/// is passed on only when one is attached.
		/// </summary>
		public void Init() 
		{	
			UpdateNotify();

			if (null == m_viewAdaptor)
			{
				return;
			}

			if (m_model != null)
			{
				m_modelEditor.AttachModel(m_model);
			}

			m_modelEditor.Init(m_viewAdaptor);
		}



		public void UpdateNotify()
		{
			if (null == m_viewAdaptor)
			{
				return;
			}

			// Decides whether NotifyOwnerSelectionChanged forwards selections to the view.
			m_bNotify = m_viewAdaptor.GetContextBoolParam(10);
		}

		/// <summary>
		/// Init must run before UpdatePageEx so the editor has the model and view before the tree
		/// is built.
		/// </summary>
		private void OnFormLoad(object sender, System.EventArgs e)
		{	
            TreeViewAndControlsSplitContainer.Panel2MinSize = 360;
			Init();
			UpdatePageEx();
			UpdateMenu();
		}

		private void UpdateMenu()
		{
			// Clear All is hidden by InitializeComponent and shown only when the editor reports
			// Is3DBuggerOn.
			miActionClearAll.Visible = m_modelEditor.Is3DBuggerOn();
		}

		/// <summary>
		/// Class IDs not listed give __ErrorIdx, which callers treat as no icon, an empty type name
		/// and no local frame.
		/// </summary>
		private ClassTypeIndex GetClassIndex(SceneItemManaged aSceneItem)
		{	
            ClassTypeIndex retClassIndex = ClassTypeIndex.__ErrorIdx;
			switch (aSceneItem.GetActualClass())
			{
			case ValtaZaClassId.eC3DSectionId:
				retClassIndex = ClassTypeIndex.eC3DSectionIdx;
				break;
			case ValtaZaClassId.eCSectSORId:
				retClassIndex = ClassTypeIndex.eCSectSORIdx;
				break;
			case ValtaZaClassId.eMeshSectBaseId:
				retClassIndex = ClassTypeIndex.eMeshSectBaseIdx;
				break;
			case ValtaZaClassId.ePointArraySectionId:
				retClassIndex = ClassTypeIndex.ePointArraySectionIdx;
				break;
			case ValtaZaClassId.eSectionOccId:
				retClassIndex = ClassTypeIndex.eSectionOccIdx;
				break;
			case ValtaZaClassId.eLabel3DId:
				retClassIndex = ClassTypeIndex.eLabel3DIdx;
				break;
			case ValtaZaClassId.eSegmentStripSectionId:
				retClassIndex = ClassTypeIndex.eSegmentStripSectionIdx;
				break;
			case ValtaZaClassId.eViewPointId:
				retClassIndex = ClassTypeIndex.eViewPointIdx;
				break;
			case ValtaZaClassId.eLineSectionId:
				retClassIndex = ClassTypeIndex.eLineSectionIdx;
				break;
			case ValtaZaClassId.eOverlayId:
				retClassIndex = ClassTypeIndex.eOverlayIdx;
				break;
			case ValtaZaClassId.eMeasurementId:
				retClassIndex = ClassTypeIndex.eMeasurementIdx;
				break;
            case ValtaZaClassId.eBRepTextSectionId:
                retClassIndex = ClassTypeIndex.eBRepTextSectionIdx;
                break;
            case ValtaZaClassId.eBRepCharSectionId:
                retClassIndex = ClassTypeIndex.eBRepCharSectionIdx;
                break;
            case ValtaZaClassId.eSmartLabelId:
                retClassIndex = ClassTypeIndex.eSmartLabelIdx;
                break;
            }

			return retClassIndex;
		}

		/// <summary>
		/// Example: an overlay maps to 8, which gives image 16, or 17 when it is also the model's
		/// current section. Unknown classes return -1 and keep the node's default icon.
		/// </summary>
		private int GetImageIndex(SceneItemManaged aItem)
		{
			ClassTypeIndex theClassIndex = GetClassIndex(aItem);
			if (theClassIndex == ClassTypeIndex.__ErrorIdx)
			{
				return -1;
			}

			int nImageIndex = (int)theClassIndex * 2;

			if (aItem.IsEqualTo(m_model.GetCurrentSection()))
			{
				++(nImageIndex);
			}
			
			return nImageIndex;
		}

		/// <summary>
		/// Searches the whole tree through GetNode, so the node must already have been added; the
		/// fill methods add each node before calling this.
		/// </summary>
		private void UpdateItemTreeImage(SceneItemManaged aItem)
		{
			if (aItem  == null)
			{
				return;
			}
			if (aItem.IsEmpty())
			{
				return;
			}

			int nImageIndex = GetImageIndex(aItem);
			if (nImageIndex < 0)
			{
				return;
			}


			System.Windows.Forms.TreeNode aNode = GetNode(aItem);
			if (aNode == null)
			{
				return;
			}
			aNode.ImageIndex = nImageIndex;
			aNode.SelectedImageIndex = nImageIndex;
		}

		/// <summary>
		/// Section classes and the other unnamed kinds all show "Object"; unknown classes show an
		/// empty string.
		/// </summary>
		private string GetItemTypeName(SceneItemManaged item)
		{
			ClassTypeIndex classIdx = GetClassIndex(item);
			if (classIdx == ClassTypeIndex.__ErrorIdx)
			{
				return "";
			}

			switch (classIdx)
			{
			case ClassTypeIndex.eLabel3DIdx:
				return "3D Label";
			case ClassTypeIndex.eViewPointIdx:
				return "View Point";
			case ClassTypeIndex.eOverlayIdx:
				return "Overlay";
			case ClassTypeIndex.eMeasurementIdx:
				return "Measurement";
            case ClassTypeIndex.eSmartLabelIdx:
                return "Smart Label";
			default:
				return "Object";
			}
		}

		private bool IsSelectedItemSection()
		{
			if (!HasSelectedItem())
			{
				return false;
			}

			return m_SelectedItem.IsSection();
		}

		/// <summary>
		/// The section's item list is read as holding its child sections first, so the second loop
		/// starts after them. Example: 2 children and 5 items give nodes for children 0 and 1, each
		/// filled recursively, then item nodes for items 2, 3 and 4.
		/// </summary>
		private void AddSectionChilds(SectionNet aSection, TreeNode aSectionNode)
		{
			int nChildCount = aSection.GetChildCount();

			for(int i = 0; i < nChildCount; i++)
			{
				SectionNet childSection = aSection.GetChild(i);

				TreeNode childSectionNode  = aSectionNode.Nodes.Add(childSection.GetName());
				childSectionNode.Tag = childSection;
				UpdateItemTreeImage(childSection);
				AddSectionChilds(childSection, childSectionNode);
			}

			int nItemsCount = aSection.GetItemCount();

			for(int i = nChildCount; i < nItemsCount; i++)
			{
				SceneItemManaged theItem = aSection.GetItem(i);

				TreeNode childItemNode  = aSectionNode.Nodes.Add(theItem.GetName());
				childItemNode.Tag = theItem;
				
				UpdateItemTreeImage(theItem);
			}	
		}

		/// <summary>
		/// Each top-level section becomes a root node with its subtree.
		/// </summary>
		private void TreeViewFillModelSections()
		{
			int nSections = m_model.GetSectionsCount();

			for(int i = 0; i < nSections; i++)
			{
				SectionNet aSection = m_model.GetSection(i);

				System.Windows.Forms.TreeNode modelSectionNode = ModelTreeView.Nodes.Add(aSection.GetName());
				modelSectionNode.Tag = aSection;

				UpdateItemTreeImage(aSection);

				AddSectionChilds(aSection, modelSectionNode);
			}
		}

		/// <summary>
		/// Loose model items follow the sections as further root nodes.
		/// </summary>
		private void TreeViewFillModelItems()
		{
			int nItemsCount = m_model.GetItemsCount();

			for(int i = 0; i < nItemsCount; i++)
			{
				SceneItemManaged aItem = m_model.GetItem(i);

				System.Windows.Forms.TreeNode modelNode = ModelTreeView.Nodes.Add(aItem.GetName());
				modelNode.Tag = aItem;

				UpdateItemTreeImage(aItem);
			}
		}

		private System.Windows.Forms.TreeNode GetNode(SceneItemManaged sceneItem)
		{
			return Find(ModelTreeView.Nodes, sceneItem);
		}

		/// <summary>
		/// Depth-first search where the first match wins. Every node's Tag must hold a
		/// SceneItemManaged, as the fill methods arrange.
		/// </summary>
		private System.Windows.Forms.TreeNode Find(System.Windows.Forms.TreeNodeCollection branch, SceneItemManaged sceneItem)
		{
			int nChildCount = branch.Count;

			for(int i = 0; i < nChildCount; i++)
			{
				SceneItemManaged curItem = branch[i].Tag as SceneItemManaged;

				if (curItem.IsEqualTo(sceneItem))
				{
					return branch[i];
				}

				System.Windows.Forms.TreeNode theNode = Find(branch[i].Nodes, sceneItem);
				if (theNode != null)
				{
					return theNode;
				}
			}
			
			return null;
		}


		/// <summary>
		/// Scrolls to the current section's node; nothing happens when the model has no current
		/// section or the node is not found.
		/// </summary>
		private void EnsureVisibleCurrentSection()
		{
			SectionNet theSection = m_model.GetCurrentSection();
			if (!theSection.IsEmpty())
			{
				System.Windows.Forms.TreeNode theNode = GetNode(theSection);
				if (theNode != null)
				{
					theNode.EnsureVisible();
				}
			}
		}

		/// <summary>
		/// The selection is cleared before the nodes are removed, so the old nodes get their white
		/// background back and the set keeps no dropped nodes.
		/// </summary>
		private void UpdateTree()
		{
			ClearSelection();

			ModelTreeView.Nodes.Clear();
			m_nodePrevSelection = null;

			if (m_model == null)
			{
				return;
			}

			TreeViewFillModelSections();

			TreeViewFillModelItems();

			EnsureVisibleCurrentSection();
		}

		
		/// <summary>
		/// Stores the item and then refreshes every panel control from it.
		/// </summary>
		private void UpdateSelectedSectionInfo(SceneItemManaged theItem)
		{	
			m_SelectedItem = theItem;

			UpdateSelectedItemBlock();
		}

		/// <summary>
		/// With more than one node selected and mixed layers the label shows "Multiple". An empty
		/// layer name shows as "Default". With no selected item the label keeps its old text.
		/// </summary>
		private void UpdateLayerValueBlock()
		{
			bool bMultipleLayers = MultipleLayers();
			lblLayer.Enabled = HasSelection();
			lblLayerValue.Enabled = HasSelection();

			if (bMultipleLayers)
			{
				lblLayerValue.Text = "Multiple";
			}
			else if (m_SelectedItem != null)
			{
				string layerName = m_SelectedItem.GetLayerName();
				if (layerName.Length == 0)
				{
					layerName = "Default";
				}
				lblLayerValue.Text = layerName;
			}
		}

		/// <summary>
		/// With several nodes selected the name box is emptied and disabled, so a rename never
		/// applies to a group.
		/// </summary>
		private void UpdateItemNameBlock()
		{
			if (m_SelectedItem != null)
			{
				if (MultipleSelect())
				{
					tbName.Text = "";
				}
				else
				{
					tbName.Text = m_SelectedItem.GetName();
				}
			}

			lblName.Enabled = HasSelectedItem() && !MultipleSelect();
			tbName.Enabled = HasSelectedItem() && !MultipleSelect();
		}

		/// <summary>
		/// Only sections show an object type, taken from the selection set; an empty result
		/// disables the labels.
		/// </summary>
		private void UpdateObjectTypeBlock()
		{
			if (IsSelectedItemSection())
			{
				string curObjectsType = m_selection.GetObjectsType();

				if (curObjectsType != "")
				{
					lblObjectType.Enabled = true;
					lblObjectTypeValue.Enabled = true;
					lblObjectTypeValue.Text = curObjectsType;
				}
				else
				{
					lblObjectType.Enabled = false;
					lblObjectTypeValue.Enabled = false;
					lblObjectTypeValue.Text = "";
				}
			}
			else
			{
				lblObjectTypeValue.Text = "Scene Item";
				lblObjectTypeValue.Enabled = false;
				lblObjectType.Enabled = false;
			}
		}

		/// <summary>
		/// The type label is shown for all items but enabled only for a single selected section.
		/// </summary>
		private void UpdateItemTypeBlock()
		{
			if (m_SelectedItem != null)
			{
				lblItemTypeValue.Text = GetItemTypeName(m_SelectedItem);
			}
			else
			{
				lblItemTypeValue.Text = "";
			}

			bool bHasLabel = HasSelectedItem() && IsSelectedItemSection() && !MultipleSelect();

			lblItemType.Enabled = bHasLabel;
			lblItemTypeValue.Enabled  = bHasLabel;
		}

		/// <summary>
		/// With several nodes selected, the checkbox shows m_SelectedItem's visibility in gray text
		/// to mark a mixed selection.
		/// </summary>
		private void UpdateVisibleCheckBox()
		{
			cbVisible.Enabled = HasSelectedItem();

			if (HasSelectedItem())
			{
				SetGrayed(cbVisible, MultipleSelect());

				cbVisible.Checked = m_SelectedItem.IsVisible();
			}
			else
			{
				cbVisible.Checked = false;
			}
		}

		/// <summary>
		/// Example: a 3D label, view point or smart label returns false; a mesh section returns
		/// true.
		/// </summary>
		private bool HasLocalFrame(ClassTypeIndex classId)
		{
			if (classId == ClassTypeIndex.__ErrorIdx)
			{
				return false;
			}  

			if (classId == ClassTypeIndex.eSmartLabelIdx)
			{
				return false;
			}

			return classId != ClassTypeIndex.eLabel3DIdx &&
				classId != ClassTypeIndex.eViewPointIdx;
		}

		/// <summary>
		/// Returns without changes when nothing is selected; the group box is then disabled anyway.
		/// Non-section items show unchecked.
		/// </summary>
		private void UpdateShowLocalFrameCheckBox()
		{
			if (!HasSelectedItem())
			{
				return;
			}

			if (m_SelectedItem.IsSection())
			{
				SectionNet theSection = m_SelectedItem as SectionNet; 
				cbShowLocalFrame.Checked = theSection.GetFrameFlag();
			}
			else
			{
				cbShowLocalFrame.Checked = false;
			}

			SetGrayed(cbShowLocalFrame, MultipleSelect());

			ClassTypeIndex classId = GetClassIndex(m_SelectedItem);
			cbShowLocalFrame.Enabled = HasLocalFrame(classId);
		}

		/// <summary>
		/// bSelected means the item is current. Labels get "Edit", view points toggle a default,
		/// and everything else toggles current.
		/// </summary>
		private string GetActionButtonText(bool bSelected)
		{
			ClassTypeIndex classId = GetClassIndex(m_SelectedItem);

			if (classId == ClassTypeIndex.eLabel3DIdx || 
                classId == ClassTypeIndex.eSmartLabelIdx)
			{
				return "Edit";
			}


			if (classId == ClassTypeIndex.eViewPointIdx)
			{
				if (!bSelected)
				{
					return "Make default";
				}
				return "Make not default";
			}

			if (!bSelected)
			{
				return "Set current";
			}

			return "Make not current";
		}

		/// <summary>
		/// Only a single selected section enables the button; its text follows whether that item is
		/// the model's current section.
		/// </summary>
		private void UpdateSetCurrentButton()
		{
			bnSetCurrent.Enabled = HasSelectedItem() && !MultipleSelect() && IsSelectedItemSection();

			if (HasSelectedItem())
			{
				bool bItemCurrent = m_SelectedItem.IsEqualTo(m_model.GetCurrentSection());

				bnSetCurrent.Text = GetActionButtonText(bItemCurrent);
			}
		}

		/// <summary>
		/// An empty SectionNet means no selection or a top-level item, and callers test IsEmpty for
		/// that.
		/// </summary>
		private SectionNet GetSelectedItemParent()
		{
			if (!HasSelectedItem())
			{
				return new SectionNet();
			}

			SectionNet parentSection = new SectionNet(m_SelectedItem.GetParent());

			return parentSection;
		}

		/// <summary>
		/// Enabled only when a single selected section has a sibling. Top-level sections count the
		/// model's sections, nested ones the parent's children. Example: one of three top-level
		/// sections gives 3, so the buttons are enabled.
		/// </summary>
		private void UpdateUpDownControls()
		{
			int nCount = 0;
			if (HasSelectedItem() && m_SelectedItem.IsSection())
			{
				SectionNet parentSection = GetSelectedItemParent();
				if (parentSection.IsEmpty())
				{
					nCount = m_model.GetSectionsCount();
				}
				else
				{
					nCount = parentSection.GetChildCount();
				}
			}

			bool bEnableUpDownControls = HasSelection() && nCount > 1 && !MultipleSelect();

			lblChangePosition.Enabled = bEnableUpDownControls;
			bnUp.Enabled = bEnableUpDownControls;
			bnDown.Enabled = bEnableUpDownControls;
		}

		private void EnableItemControlsGroupBox()
		{
			ItemControlsGroupBox.Enabled = HasSelection();
		}

		private void EnableGoToButton()
		{
			bnGoTo.Enabled = HasSelectedItem() && !MultipleSelect();
		}

		private bool HasSelectedItem()
		{
			if (m_SelectedItem == null)
			{
				return false;
			}

			return !m_SelectedItem.IsEmpty();
		}

		private bool HasSelection()
		{
			return (m_selection.Count > 0);
		}

		private bool MultipleSelect()
		{
			return (m_selection.Count > 1);
		}
		
		private bool MultipleLayers()
		{
			if (m_selection.Count <= 1)
			{
				return false;
			}
			return m_selection.IsMultipleLayers();
		}

		/// <summary>
		/// The flag blocks re-entry and marks the checkbox changes as made by code. Exceptions are
		/// swallowed, so the flag is always reset even if a block fails partway.
		/// </summary>
		private void UpdateSelectedItemBlock()
		{
			if (m_bWorkingUpdatePage)
			{
				return;
			}
			m_bWorkingUpdatePage = true;

			try
			{
				UpdateLayerValueBlock();
				UpdateItemNameBlock();
				EnableItemControlsGroupBox();
				EnableGoToButton();
				UpdateObjectTypeBlock();
				UpdateItemTypeBlock();
				UpdateVisibleCheckBox();
				UpdateShowLocalFrameCheckBox();
				UpdateSetCurrentButton();
				UpdateUpDownControls();
			}
			catch(Exception)
			{
			}
			m_bWorkingUpdatePage = false;
		}

		/// <summary>
		/// Rebuilding the tree clears the selection, so the panel afterwards shows the empty state.
		/// </summary>
		private void UpdatePageEx()
		{	
			UpdateTree();
			UpdateSelectedItemBlock();
		}

		/// <summary>
		/// Changes only the text color; Enabled and Checked are left alone.
		/// </summary>
		private void SetGrayed(System.Windows.Forms.Control aControl, bool bGrayed)
		{
			if (bGrayed)
			{
				aControl.ForeColor = Color.FromName(KnownColor.ControlDarkDark.ToString());
			}
			else
			{
				aControl.ForeColor = Color.FromName(KnownColor.ControlText.ToString());
			}
		}

		/// <summary>
		/// The node text changes only when the model accepts the name, so a refused name leaves the
		/// tree as it was.
		/// </summary>
		private void SetCurrentItemName()
		{
			if (!HasSelectedItem())
			{
				return;
			}

			if (m_SelectedItem.SetName(tbName.Text))
			{
				m_SelectedNode.Text = tbName.Text;
			}
		}

		/// <summary>
		/// The modifier flags recorded in BeforeSelect choose the mode. Ctrl+Shift extends a range
		/// from the anchor, or from the first root when there is none. Ctrl on a node already
		/// selected removes it and returns early, leaving the anchor as it was and sending no
		/// notify. Shift alone extends a range, adding the first root when there is no anchor. No
		/// modifier replaces the selection. Except in the Shift cases, the clicked node is added,
		/// and the flags are always reset.
		/// </summary>
		private void ProcessSelection()
		{
			if (m_bWorking)
			{
				return;
			}
			
			TreeNode theNode = ModelTreeView.SelectedNode;

			if (m_bControlDown && m_bShiftDown)
			{
				TreeNode prevSelection = m_nodePrevSelection;
				if (prevSelection == null)
				{
					if (ModelTreeView.Nodes.Count == 0)
					{
						return;
					}					
					prevSelection = ModelTreeView.Nodes[0];
				}
				
				m_selection.Expand(theNode, prevSelection);
			}

			if (m_bControlDown && !m_bShiftDown)
			{
				int pos = m_selection.IndexOf(theNode);
				if (pos >= 0)
				{
					// Setting SelectedNode below raises AfterSelect; m_bWorking makes that nested
					// ProcessSelection return at once.
					m_bWorking = true;
					theNode.BackColor = Color.White;
					m_selection.Remove(theNode);
					ModelTreeView.SelectedNode = m_selection.GetFirstSafe();
					m_bControlDown = false;
					m_bShiftDown = false;
					m_bWorking = false;
					return;
				}
			}

			if (!m_bControlDown && m_bShiftDown)
			{
				TreeNode prevSelection = m_nodePrevSelection;
				if (prevSelection == null)
				{
					if (ModelTreeView.Nodes.Count == 0)
					{
						return;
					}					
					prevSelection = ModelTreeView.Nodes[0];
					m_selection.Add(prevSelection);
				}
				
				m_selection.Expand(theNode, prevSelection);
			}
			
			if (!m_bControlDown && !m_bShiftDown)
			{
				ClearSelection();
			}

			// The clicked node becomes the anchor for the next Shift range.
			m_nodePrevSelection = theNode;
			if (!m_bShiftDown)
			{
				m_selection.Add(theNode);
			}

			UpdateSelectionColor();
			m_bControlDown = false;
			m_bShiftDown = false;

			NotifyOwnerSelectionChanged();
		}

		/// <summary>
		/// Sends the selected scene items to the view only when the context flag allows it and both
		/// the adapter and the selection exist.
		/// </summary>
		void NotifyOwnerSelectionChanged()
		{
			if (!m_bNotify)
			{
				return;
			}
			
			if ((m_viewAdaptor == null) ||
				(m_selection == null))
			{
				return;
			}

			ArrayList selection = m_selection.GetSelectedSceneItems();

			m_viewAdaptor.OnNotifySelectionChanged(selection);

		}

		/// <summary>
		/// Node colors are reset before the set is emptied. The panel is not refreshed here, so
		/// callers follow this with UpdateSelectedItemBlock where needed.
		/// </summary>
		private void ClearSelection()
		{
			IEnumerator myEnumerator = m_selection.GetEnumerator();
			
			while (myEnumerator.MoveNext())
			{
				TreeNode theNode = myEnumerator.Current as TreeNode;
				theNode.BackColor = Color.White;
			}

			m_SelectedItem = null;

			m_selection.Clear();						
		}

		/// <summary>
		/// The origin can be edited only when exactly one node is selected and it holds a section.
		/// </summary>
		private bool GetEnableLocalFrameOriginInPOForm()
		{
			if (!HasSelection())
			{
				return false;
			}	

			if (MultipleSelect())
			{
				return false;
			}	

			if (!IsFirstItemInSelectionSection())
			{
				return false;
			}	

			return true;
		}


		private bool IsSingleSelection()
		{
			return HasSelection() && !MultipleSelect();
		}

		
		/// <summary>
		/// Checks only the first node of the selection.
		/// </summary>
		private bool IsFirstItemInSelectionSection()
		{
			if (!HasSelection())
			{
				return false;
			}	
			TreeNode firstItem = m_selection.GetFirstSafe();
			SectionNet theSection = firstItem.Tag as SectionNet; 

			return (theSection != null);
		}

		/// <summary>
		/// Apply needs one object per branch. With a single selection it also needs a section; a
		/// multiple selection may hold non-sections, which the transforms skip.
		/// </summary>
		private bool GetEnableApplyButtonInPOForm()
		{
			if (!HasSelection())
			{
				return false;
			}	

			if (!m_selection.IsOnlyOneObjectFromEachBranchSelected())
			{
				return false;
			}	

			if (IsSingleSelection() && !IsFirstItemInSelectionSection())
			{
				return false;
			}	

			return true;
		}

		/// <summary>
		/// Raised by the selection set; keeps the position form's buttons in step and loads a
		/// single selected section's origin. Reset is enabled exactly when Apply is.
		/// </summary>
		private void EventSelectionChanged()
		{
			btnPosition.Enabled						= m_selection.IsOnlyOneObjectFromEachBranchSelected();

			m_poForm.EnableLocalFrameOrigin			= GetEnableLocalFrameOriginInPOForm();

			m_poForm.EnableApplyButton				= GetEnableApplyButtonInPOForm();

			m_poForm.EnableResetOrientationButton	= m_poForm.EnableApplyButton;

			if (HasSelection() && !MultipleSelect())
			{
				TreeNode firstItem = m_selection.GetFirstSafe();
				SectionNet theSection = firstItem.Tag as SectionNet; 
				if (theSection != null)
				{
					FrameOrigin theOrigin = theSection.GetLocalFrameOrigin();
					m_poForm.SetLocalFrameOrigin(theOrigin.x, theOrigin.y, theOrigin.z);
				}
			}
		}

		/// <summary>
		/// Reloads the origin shown in the form after a translation has moved the section.
		/// </summary>
		private void UpdatePositionOrientFormOrigin()
		{
			if (HasSelection() && !MultipleSelect())
			{
				TreeNode firstItem = m_selection.GetFirstSafe();
				SectionNet theSection = firstItem.Tag as SectionNet; 
				if (theSection != null)
				{
					FrameOrigin theOrigin = theSection.GetLocalFrameOrigin();
					m_poForm.SetLocalFrameOrigin(theOrigin.x, theOrigin.y, theOrigin.z);
				}
			}
		}

		/// <summary>
		/// Selection is shown by an Aqua background instead of the tree's own highlight;
		/// ClearSelection and Ctrl deselection set white again.
		/// </summary>
		private void UpdateSelectionColor()
		{
			IEnumerator myEnumerator = m_selection.GetEnumerator();

			while (myEnumerator.MoveNext())
			{
				TreeNode theNode = myEnumerator.Current as TreeNode;
				theNode.BackColor = Color.Aqua;
			}
		}

		/// <summary>
		/// Doesn't refresh the panel or notify the view; only the set and the colors change.
		/// </summary>
		private void SelectAll()
		{
			m_selection.Clear();						

			m_selection.AddAll(ModelTreeView.Nodes, true);

			UpdateSelectionColor();									
		}

		/// <summary>
		/// Deletes every selected scene item, then rebuilds the tree, which also clears the
		/// selection, and redraws. Focus returns keys to this window.
		/// </summary>
		private void OnDelete()
		{
			if (m_modelEditor == null)
			{
				return;
			}
			if (m_model == null)
			{
				return;
			}

			ArrayList allItems = m_selection.GetSelectedSceneItems();

			m_modelEditor.Delete(allItems, m_model);

			UpdatePageEx();
			UpdateView();

			this.Focus();
		}


		private void TreeViewAndControlsSplitContainer_SplitterMoved(object sender, System.Windows.Forms.SplitterEventArgs e)
		{
	
		}
	
		private void lblChangePosition_Click(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// With an empty editor the button toggles the model's current section: a section that
		/// isn't current becomes current, and the current one is reset. Otherwise the choice goes
		/// to the editor. The old current section is read first so both nodes get new icons; for
		/// example, with A current and B clicked, B gets the odd icon and A the even one.
		/// </summary>
		private void bnSetCurrent_Click(object sender, System.EventArgs e)
		{	
			if (m_modelEditor == null)
			{
				return;
			}
			if (m_model == null)
			{
				return;
			}
			if (!IsSelectedItemSection())
			{
				return;
			}

			SectionNet currentSection = m_model.GetCurrentSection( );
			
			SectionNet selectedSection = m_SelectedItem as SectionNet;
			if (selectedSection == null)
			{
				return;
			}

			if (m_modelEditor == null || m_modelEditor.IsEmpty())
			{
				if (!selectedSection.IsEqualTo(currentSection))
				{
					m_model.SetCurrentSection(selectedSection);
				}
				else
				{
					m_model.ResetCurrentSection();
				}
			}
			else
			{
				m_modelEditor.SelectionChanged(selectedSection);
			}

			UpdateView( );

			UpdateItemTreeImage(m_SelectedItem);
			UpdateItemTreeImage(currentSection);

			UpdateSelectedItemBlock();						
		}
		
		/// <summary>
		/// Applies to the whole selection, not only m_SelectedItem; changes made by
		/// UpdateSelectedItemBlock are ignored.
		/// </summary>
		private void cbVisible_CheckedChanged(object sender, System.EventArgs e)
		{
			if (m_bWorkingUpdatePage)
			{
				return;
			}			
			if (!HasSelectedItem())
			{
				return;
			}
			
			m_selection.ShowAll(cbVisible.Checked);
			
			UpdateView();
		}

		/// <summary>
		/// Does the same work as AfterSelect for an item chosen by code; OnPositionChanged uses it
		/// to reselect a section after rebuilding the tree.
		/// </summary>
		private void SelectItem(SceneItemManaged aItem)
		{
			TreeNode theNode = GetNode(aItem);

			if (theNode == null)
			{
				return;
			}
			ModelTreeView.SelectedNode= theNode;
			ProcessSelection();

			m_SelectedNode = theNode;

			SceneItemManaged theItem = m_SelectedNode.Tag as SceneItemManaged;
			UpdateSelectedSectionInfo(theItem);
			UpdateSetCurrentButton();
		}

		/// <summary>
		/// ProcessSelection runs first so the selection set is current when the panel is refreshed
		/// from the clicked node.
		/// </summary>
		private void ModelTreeView_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{	
			ProcessSelection();

			m_SelectedNode = e.Node;

			if (m_SelectedNode != null)
			{
				SceneItemManaged theItem = m_SelectedNode.Tag as SceneItemManaged;
				UpdateSelectedSectionInfo(theItem);
				UpdateSetCurrentButton();
			}
		}

		private void tbName_Leave(object sender, System.EventArgs e)
		{
			SetCurrentItemName();
		}

		/// <summary>
		/// Enter or Tab commits the name, as leaving the box does.
		/// </summary>
		private void tbName_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if ((e.KeyChar == '\r') || (e.KeyChar =='\t'))
			{
				SetCurrentItemName();
			}
		}

		/// <summary>
		/// Only sets the flags; ProcessSelection clears them after using them.
		/// </summary>
		private void ModelTreeView_BeforeSelect(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
		{
			if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
			{
				m_bControlDown = true;
			}

			if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
			{
				m_bShiftDown = true;
			}
		}

		/// <summary>
		/// Sets the frame flag on every selected node whose oriented wrapper is not empty; changes
		/// made by UpdateSelectedItemBlock are ignored.
		/// </summary>
		private void cbShowLocalFrame_CheckedChanged(object sender, System.EventArgs e)
		{
			if (m_bWorkingUpdatePage)
			{
				return;
			}
			
			IEnumerator myEnumerator = m_selection.GetEnumerator();
			while (myEnumerator.MoveNext())
			{
				TreeNode theNode = myEnumerator.Current as TreeNode;
				SceneItemManaged theItem = theNode.Tag as SceneItemManaged;					
				GeomProxy.SceneItemOrientedManaged theSectionOriented = new GeomProxy.SceneItemOrientedManaged(theItem);
				if (!theSectionOriented.IsEmpty())
				{
					theSectionOriented.SetFrameFlag(cbShowLocalFrame.Checked);
				} 
			}
			UpdateView();
		}

		
		/// <summary>
		/// Ctrl+A selects every node and Delete removes the selection, the same as the menu items.
		/// </summary>
		private void ModelTreeView_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{ 
			if (e.KeyData == (System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A))
			{
				SelectAll();
				return;
			}

			if (e.KeyData == System.Windows.Forms.Keys.Delete)
			{
				OnDelete();
			}
		}

		private void Explorer_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{	
		}

		private void Explorer_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{	
		}

	
		private void deleteToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			OnDelete();
		}

		private void selectAllToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			SelectAll();						
		}

		private void clearSelectionToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			ClearSelection();	
			UpdateSelectedItemBlock();
		}

		private void hideToolStripMenuItem_Click(object sender, System.EventArgs e)
		{		
			m_selection.ShowAll(false, true);

			// When the value changes, this raises cbVisible_CheckedChanged, which calls ShowAll
			// again with the one-argument form if an item is selected.
			cbVisible.Checked = false;

			UpdateView();
		}

		private void showToolStripMenuItem_Click(object sender, System.EventArgs e)
		{	
			m_selection.ShowAll(true, true);
			cbVisible.Checked = true;

			UpdateView();
		}

		/// <summary>
		/// Acts only on m_SelectedItem, not on the whole selection.
		/// </summary>
		private void detachToolStripMenuItem_Click(object sender, System.EventArgs e)
		{	
			if (!HasSelectedItem())
			{
				return;
			}
			if (m_model == null)
			{
				return;
			}
			if (m_modelEditor == null)
			{
				return;
			}

			m_modelEditor.Detach(m_SelectedItem, m_model);

			UpdatePageEx();
		}

		/// <summary>
		/// Hides the whole model, then unchecks the box; that raises the checkbox handler when the
		/// value changes.
		/// </summary>
		private void hideAllToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			if (m_model == null)
			{
				return;
			}
			m_model.ShowAll(false);
			UpdateView();
	
			cbVisible.Checked = false;
		}

		private void showAllToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			if (m_model == null)
			{
				return;
			}
			m_model.ShowAll(true);
			UpdateView();

			cbVisible.Checked = true;
		}

		private void bnUp_Click(object sender, EventArgs e)
		{
			OnPositionChanged(false);
		}

		private void bnDown_Click(object sender, EventArgs e)
		{	
			OnPositionChanged(true);		
		}

		/// <summary>
		/// Works only on sections. Down passes the section's own index to SwapSections and Up
		/// passes the index one lower; for example, index 2 gives 2 for Down and 1 for Up. The item
		/// is saved first because UpdateTree clears m_SelectedItem, and it is reselected
		/// afterwards.
		/// </summary>
		private void OnPositionChanged(bool bDown)
		{
			if (!HasSelectedItem())
			{
				return;
			}
			if (!m_SelectedItem.IsSection())
			{
				return;
			}


			SceneItemManaged selectedItem = m_SelectedItem;
			SectionNet curSection = new SectionNet(m_SelectedItem);
			SectionNet parentSection = new SectionNet(m_SelectedItem.GetParent());

			if (parentSection.IsEmpty())
			{
				int nIndex = m_model.FindSection(curSection, false);
				if (nIndex < 0)
				{
					return;
				}
				if (!bDown)
				{
					--nIndex;
				}
				m_model.SwapSections(nIndex);
			}
			else
			{
				int nIndex = parentSection.FindChild(curSection);
				if (nIndex < 0)
				{
					return;
				}
				if (!bDown)
				{
					--nIndex;
				}
				parentSection.SwapSections(nIndex);
			}

			UpdateTree();

			UpdateView();

			SelectItem(selectedItem);
		}

		/// <summary>
		/// The explorer is always on top, so that is turned off while the modal dialog runs and
		/// then restored. Afterwards the view and tree are rebuilt and the editor's selection is
		/// reset with null.
		/// </summary>
		private void newObjectMainMnuItem_Click(object sender, EventArgs e)
		{
			if (m_model == null)
			{
				return;
			}
			using (NewStandardObjectForm newObject = new NewStandardObjectForm(m_model))
			{
				bool isTopMost = TopMost;
				TopMost = false;
				newObject.ShowDialog();
				TopMost = isTopMost;

				UpdateView();
				UpdateTree();

				m_modelEditor.SelectionChanged(null);
			}
		}

		private void UpdateView()
		{
			if (m_viewAdaptor == null)
			{
				return;
			}
			m_viewAdaptor.UpdateView();
		}
		
		/// <summary>
		/// Joins the selected section through the editor, then rebuilds the page.
		/// </summary>
		private void OnActionJoin_Click(object sender, System.EventArgs e)
		{
			if (!IsSelectedItemSection())
			{
				return;
			}
			if (m_model == null)
			{
				return;
			}

			SectionNet theSection = m_SelectedItem as SectionNet;
			if (theSection == null)
			{
				return;
			}

			m_modelEditor.Join(theSection, m_model);

			UpdatePageEx();
		}

		/// <summary>
		/// Unlike Join, accepts any selected item, section or not.
		/// </summary>
		private void OnActionJoinToCurrent_Click(object sender, System.EventArgs e)
		{
			if (!HasSelectedItem())
			{
				return;
			}
			if (m_model == null)
			{
				return;
			}

			m_modelEditor.JoinToCurrent(m_SelectedItem, m_model);

			UpdatePageEx();
		}

		/// <summary>
		/// The current section can't be subtracted. Holding Ctrl while choosing the menu item sets
		/// the clear-all flag. Nothing is refreshed if the editor reports failure.
		/// </summary>
		private void OnActionSubtract_Click(object sender, System.EventArgs e)
		{
			if (!IsSelectedItemSection())
			{
				return;
			}
			if (m_model == null)
			{
				return;
			}
			
			if (m_SelectedItem.IsEqualTo(m_model.GetCurrentSection()))
			{
				return;
			}

			SectionNet theSection = m_SelectedItem as SectionNet;
			if (theSection == null)
			{
				return;
			}
			
			bool bClearAllFlag = (Control.ModifierKeys & Keys.Control) == Keys.Control;

			if (!m_modelEditor.Subtract(theSection, m_model, bClearAllFlag))
			{
				return;
			}
			
			UpdateView();
			UpdatePageEx();
		}

		/// <summary>
		/// The page is rebuilt only when the editor reports that replication succeeded.
		/// </summary>
		private void OnActionReplicate_Click(object sender, System.EventArgs e)
		{
			if (m_modelEditor == null)
			{
				return;
			}
			if (m_model == null)
			{
				return;
			}
			if (!IsSelectedItemSection())
			{
				return;
			}

			SectionNet theSection = m_SelectedItem as SectionNet;
			if (theSection == null)
			{
				return;
			}
			
			if (!m_modelEditor.Replicate(theSection, m_model))
			{
				return;
			}

			UpdatePageEx();
		}

		/// <summary>
		/// Moves the view to the selected item through the adapter, then redraws.
		/// </summary>
		private void bnGoTo_Click(object sender, System.EventArgs e)
		{
			if (m_viewAdaptor == null)
			{
				return;
			}
			if (m_model == null)
			{
				return;
			}
			
			if (!HasSelectedItem())
			{
				return;
			}

			m_viewAdaptor.GoTo(m_SelectedItem);
			UpdateView();
		}

		/// <summary>
		/// A visible window is only activated. Otherwise a new window replaces the stored one, and
		/// the native pointers are wrapped only when non-zero. Init runs later from the Load event,
		/// not here.
		/// </summary>
		public static void Display(IntPtr ptrModel, IntPtr ptrViewBase, int functionality, IntPtr clientID)
		{
			if ((m_theExplorer != null) && m_theExplorer.Visible)
			{
				m_theExplorer.Activate();
				return;
			}

			m_theExplorer = new Explorer();

			if (ptrModel != IntPtr.Zero)
			{
				m_theExplorer.m_model = new ModelNet(ptrModel);
			}
			if (ptrViewBase != IntPtr.Zero)
			{
				m_theExplorer.m_viewAdaptor = new ViewAdapterManaged(ptrViewBase);
			}

			m_theExplorer.SetFunctionality(functionality);
			m_theExplorer.m_ClientID_EventNotify = clientID;

			m_theExplorer.Show();
		}

		/// <summary>
		/// Only events whose ID carries the model-structure flag cause a rebuild, and none while a
		/// transform handler has cleared the flag.
		/// </summary>
		public static void OnEvent(int eventID, int data)
		{
			if (!ModelNet.IsModelStructureFlagOn(eventID))
			{
				return;
			}
				
			if (fEnableUpdateOnModelChange)
			{
				m_theExplorer.UpdatePageEx();
			}
		}

		/// <summary>
		/// The editor is told first. Unregistering and clearing the shared instance happen only
		/// when a model is attached.
		/// </summary>
		private void OnFormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{	
			if (m_modelEditor != null)
			{
				m_modelEditor.OnClosing();
			}

			if (m_model == null)
			{
				return;
			}

			int nClientId = m_ClientID_EventNotify.ToInt32();
			m_model.UnregisterNotifyClient(nClientId);
			m_theExplorer = null;
		}

		private void TreeViewAndControlsSplitContainer_Resize(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Places the form against this window's right edge; it is shown before being moved.
		/// </summary>
		private void btnPosition_Click(object sender, EventArgs e)
		{
			Point loc = this.DesktopLocation;
			loc.X	= loc.X + this.Size.Width;
			m_poForm.Show();
			m_poForm.SetDesktopLocation(loc.X, loc.Y);			
            m_poForm.BringToFront();
		}

		/// <summary>
		/// Translation runs first, and the origin shown is refreshed if it did anything; rotation
		/// follows. If both are zero, Apply moves the local frame origin typed into the form
		/// instead. Example: no translation and an angle of 0.00005, below the rotation threshold,
		/// so only the origin moves.
		/// </summary>
		private void EventApplyTransformationFromPOForm()
		{
			bool bHavePositionTransformation = ApplyTranslateByFromPOForm();

			if (bHavePositionTransformation)
			{
				UpdatePositionOrientFormOrigin();
			}

			if (ApplyRotateByFromPOForm())
			{
				bHavePositionTransformation = true;
			}

			if (!bHavePositionTransformation)
			{
				EventMoveLocalFrameOrigin();
			}

			UpdateView();
		}

		/// <summary>
		/// Returns true whenever the vector is non-zero, even if no section is selected;
		/// non-section items are skipped. The form's coordinate system chooses a local or global
		/// move.
		/// </summary>
		private bool ApplyTranslateByFromPOForm()
		{
			ArrayList selSceneItems = m_selection.GetSelectedSceneItems();

			PositionAndOrientationForm.TranslateValue 	translateBy = m_poForm.TranslateBy;

			if (translateBy.IsZero())
			{
				return false;
			}

			foreach (SceneItemManaged theItem in selSceneItems)
			{
				GeomProxy.SectionNet theSection = theItem as GeomProxy.SectionNet;
                if (theSection != null)
                {
					if (m_poForm.TransformCoordSystem == PositionAndOrientationForm.CoordSystem.LocalCS)
					{
						theSection.TranslateByLocalVector(translateBy.x, translateBy.y, translateBy.z);
					}
					else
					{
						theSection.TranslateByGlobalVector(translateBy.x, translateBy.y, translateBy.z);
					}
				}
			}

			return true;
		}

		/// <summary>
		/// Angles under 0.0001 in magnitude count as zero. The flag is cleared during the loop so
		/// OnEvent doesn't run UpdatePageEx, whose tree rebuild would clear the selection.
		/// </summary>
		private bool ApplyRotateByFromPOForm()
		{
			double angle = m_poForm.RotateBy;
			if (Math.Abs(angle) < 0.0001)
			{
				return false;
			}
			
			ArrayList selSceneItems = m_selection.GetSelectedSceneItems();

			fEnableUpdateOnModelChange = false;

			PositionAndOrientationForm.Axis	rotateAboutAxis = m_poForm.TransformationAxis;

			foreach (SceneItemManaged theItem in selSceneItems)
			{
				GeomProxy.SectionNet theSection = theItem as GeomProxy.SectionNet;
                if (theSection != null)
                {
 					if (m_poForm.TransformCoordSystem == PositionAndOrientationForm.CoordSystem.LocalCS)
					{
						RotateAboutLocalAxis(theSection, rotateAboutAxis, angle);
					}
					else
					{
						RotateAboutGlobalAxis(theSection, rotateAboutAxis, angle);
					}
				}
			}

			fEnableUpdateOnModelChange = true;
			return true;
		}

		/// <summary>
		/// Resets orientation of every selected section with tree rebuilds suppressed, then
		/// redraws.
		/// </summary>
		private void EventResetOrientationFromPOForm()
		{
			ArrayList selSceneItems = m_selection.GetSelectedSceneItems();

			fEnableUpdateOnModelChange = false;

			foreach (SceneItemManaged theItem in selSceneItems)
			{
				GeomProxy.SectionNet theSection = theItem as GeomProxy.SectionNet;
                if (theSection != null)
                {
					theSection.ResetOrientation();
				}
			}

			fEnableUpdateOnModelChange = true;
			UpdateView();
		}

		/// <summary>
		/// Any axis other than X, Y or Z leaves the section unchanged; RotateAboutGlobalAxis does
		/// the same for global axes.
		/// </summary>
		private void RotateAboutLocalAxis(GeomProxy.SectionNet aSection, PositionAndOrientationForm.Axis rotateAboutAxis, double angle)
		{
			switch (rotateAboutAxis)
			{
			case PositionAndOrientationForm.Axis.X:
				aSection.RotateAboutTheLocalXAxisBy(angle);
				break;
			case PositionAndOrientationForm.Axis.Y:
				aSection.RotateAboutTheLocalYAxisBy(angle);
				break;
			case PositionAndOrientationForm.Axis.Z:
				aSection.RotateAboutTheLocalZAxisBy(angle);
				break;
			default:
				return;
			}
		}

		private void RotateAboutGlobalAxis(GeomProxy.SectionNet aSection, PositionAndOrientationForm.Axis rotateAboutAxis, double angle)
		{
			switch (rotateAboutAxis)
			{
			case PositionAndOrientationForm.Axis.X:
				aSection.RotateAboutTheGlobalXAxisBy(angle);
				break;
			case PositionAndOrientationForm.Axis.Y:
				aSection.RotateAboutTheGlobalYAxisBy(angle);
				break;
			case PositionAndOrientationForm.Axis.Z:
				aSection.RotateAboutTheGlobalZAxisBy(angle);
				break;
			default:
				return;
			}
		}

        private void EventClosePOForm()
        {
            m_poForm.Hide();
        }

		/// <summary>
		/// Runs only while the form allows origin editing, that is, a single selected section; the
		/// first selected item receives the origin.
		/// </summary>
		private void EventMoveLocalFrameOrigin()
		{
			if (!m_poForm.EnableLocalFrameOrigin)
			{
				return;
			}
			ArrayList selSceneItems = m_selection.GetSelectedSceneItems();

			if (selSceneItems.Count == 0)
			{
				return;
			}

			GeomProxy.SectionNet theSection = selSceneItems[0] as GeomProxy.SectionNet;
			if (theSection == null)
			{
				return;
			}	

			PositionAndOrientationForm.LocalFrameOriginCoords 	theOrigin = m_poForm.LocalFrameOrigin;

            fEnableUpdateOnModelChange = false;

			theSection.SetOrigin(theOrigin.x, theOrigin.y, theOrigin.z);

            fEnableUpdateOnModelChange = true;
			UpdateView();
		}

        /// <summary>
        /// The tree is emptied directly instead of rebuilt, after the editor removes every object.
        /// </summary>
        private void OnActionClearAll(object sender, System.EventArgs e)
        {
            m_modelEditor.DeleteAllObjects();
            UpdateView();

            ClearSelection();
            ModelTreeView.Nodes.Clear();
        }

		/// <summary>
		/// components holds the designer-created image lists, which are released with the form.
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
		/// Designer layout. The tree icon keys come in pairs that follow ClassTypeIndex order. The
		/// form is always on top, and Clear All starts hidden until UpdateMenu runs.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Explorer));
			this.TreeViewAndControlsSplitContainer = new System.Windows.Forms.SplitContainer();
			this.ModelTreeView = new System.Windows.Forms.TreeView();
			this.ModelExplorerTreeViewImageList = new System.Windows.Forms.ImageList(this.components);
			this.ItemControlsGroupBox = new System.Windows.Forms.GroupBox();
			this.btnPosition = new System.Windows.Forms.Button();
			this.bnDown = new System.Windows.Forms.Button();
			this.bnUp = new System.Windows.Forms.Button();
			this.lblLayerValue = new System.Windows.Forms.Label();
			this.tbName = new System.Windows.Forms.TextBox();
			this.lblObjectTypeValue = new System.Windows.Forms.Label();
			this.lblItemTypeValue = new System.Windows.Forms.Label();
			this.lblChangePosition = new System.Windows.Forms.Label();
			this.bnGoTo = new System.Windows.Forms.Button();
			this.bnSetCurrent = new System.Windows.Forms.Button();
			this.cbShowLocalFrame = new System.Windows.Forms.CheckBox();
			this.cbVisible = new System.Windows.Forms.CheckBox();
			this.lblLayer = new System.Windows.Forms.Label();
			this.lblName = new System.Windows.Forms.Label();
			this.lblObjectType = new System.Windows.Forms.Label();
			this.lblItemType = new System.Windows.Forms.Label();
			this.mExplorerMenu = new System.Windows.Forms.MenuStrip();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.detachToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.joinToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.joinToCurToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.subtractToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.replicateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.newObjectMainMnuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.miActionClearAll = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
			this.hideToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.showToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
			this.selectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.clearSelectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.hideAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.showAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.EditPolygonPanelImageList = new System.Windows.Forms.ImageList(this.components);
			this.TreeViewAndControlsSplitContainer.Panel1.SuspendLayout();
			this.TreeViewAndControlsSplitContainer.Panel2.SuspendLayout();
			this.TreeViewAndControlsSplitContainer.SuspendLayout();
			this.ItemControlsGroupBox.SuspendLayout();
			this.mExplorerMenu.SuspendLayout();
			this.SuspendLayout();
			// 
			// TreeViewAndControlsSplitContainer
			// 
			this.TreeViewAndControlsSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.TreeViewAndControlsSplitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
			this.TreeViewAndControlsSplitContainer.Location = new System.Drawing.Point(0, 24);
			this.TreeViewAndControlsSplitContainer.Margin = new System.Windows.Forms.Padding(2);
			this.TreeViewAndControlsSplitContainer.Name = "TreeViewAndControlsSplitContainer";
			this.TreeViewAndControlsSplitContainer.Panel1.Controls.Add(this.ModelTreeView);
			this.TreeViewAndControlsSplitContainer.Panel1MinSize = 150;
			this.TreeViewAndControlsSplitContainer.Panel2.Controls.Add(this.ItemControlsGroupBox);
			this.TreeViewAndControlsSplitContainer.Size = new System.Drawing.Size(514, 331);
			this.TreeViewAndControlsSplitContainer.SplitterDistance = 150;
			this.TreeViewAndControlsSplitContainer.SplitterWidth = 8;
			this.TreeViewAndControlsSplitContainer.TabIndex = 1;
			this.TreeViewAndControlsSplitContainer.Resize += new System.EventHandler(this.TreeViewAndControlsSplitContainer_Resize);
			this.TreeViewAndControlsSplitContainer.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.TreeViewAndControlsSplitContainer_SplitterMoved);
			// 
			// ModelTreeView
			// 
			this.ModelTreeView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.ModelTreeView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.ModelTreeView.ImageIndex = 0;
			this.ModelTreeView.ImageList = this.ModelExplorerTreeViewImageList;
			this.ModelTreeView.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.ModelTreeView.Location = new System.Drawing.Point(0, 0);
			this.ModelTreeView.Name = "ModelTreeView";
			this.ModelTreeView.SelectedImageIndex = 0;
			this.ModelTreeView.ShowNodeToolTips = true;
			this.ModelTreeView.Size = new System.Drawing.Size(150, 330);
			this.ModelTreeView.TabIndex = 0;
			this.ModelTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.ModelTreeView_AfterSelect);
			this.ModelTreeView.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.ModelTreeView_BeforeSelect);
			this.ModelTreeView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ModelTreeView_KeyDown);
			// 
			// ModelExplorerTreeViewImageList
			// 
			this.ModelExplorerTreeViewImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ModelExplorerTreeViewImageList.ImageStream")));
			this.ModelExplorerTreeViewImageList.TransparentColor = System.Drawing.Color.Transparent;
			this.ModelExplorerTreeViewImageList.Images.SetKeyName(0, "3DSection.bmp");
			this.ModelExplorerTreeViewImageList.Images.SetKeyName(1, "3DSectionCurrent.bmp");
			this.ModelExplorerTreeViewImageList.Images.SetKeyName(2, "SOR.bmp");
			this.ModelExplorerTreeViewImageList.Images.SetKeyName(3, "SORSelected.bmp");
			this.ModelExplorerTreeViewImageList.Images.SetKeyName(4, "Mesh.bmp");
			this.ModelExplorerTreeViewImageList.Images.SetKeyName(5, "MeshSelected.bmp");
			this.ModelExplorerTreeViewImageList.Images.SetKeyName(6, "pointArray.bmp");
			this.ModelExplorerTreeViewImageList.Images.SetKeyName(7, "pointArraySelected.bmp");
			this.ModelExplorerTreeViewImageList.Images.SetKeyName(8, "label.bmp");
			this.ModelExplorerTreeViewImageList.Images.SetKeyName(9, "label.bmp");
			this.ModelExplorerTreeViewImageList.Images.SetKeyName(10, "line.bmp");
			this.ModelExplorerTreeViewImageList.Images.SetKeyName(11, "lineSelected.bmp");
			this.ModelExplorerTreeViewImageList.Images.SetKeyName(12, "ViewPoint.bmp");
			this.ModelExplorerTreeViewImageList.Images.SetKeyName(13, "ViewPointSelected.bmp");
			this.ModelExplorerTreeViewImageList.Images.SetKeyName(14, "line.bmp");
			this.ModelExplorerTreeViewImageList.Images.SetKeyName(15, "lineSelected.bmp");
			this.ModelExplorerTreeViewImageList.Images.SetKeyName(16, "Overlay.bmp");
			this.ModelExplorerTreeViewImageList.Images.SetKeyName(17, "OverlaySel.bmp");
			this.ModelExplorerTreeViewImageList.Images.SetKeyName(18, "Measure.bmp");
			this.ModelExplorerTreeViewImageList.Images.SetKeyName(19, "MeasureSel.bmp");
			this.ModelExplorerTreeViewImageList.Images.SetKeyName(20, "Occ.bmp");
			this.ModelExplorerTreeViewImageList.Images.SetKeyName(21, "OccSel.bmp");
			this.ModelExplorerTreeViewImageList.Images.SetKeyName(22, "BRepTextSect.bmp");
			this.ModelExplorerTreeViewImageList.Images.SetKeyName(23, "BRepTextSect_Sel.bmp");
			this.ModelExplorerTreeViewImageList.Images.SetKeyName(24, "BRepCharSect.bmp");
			this.ModelExplorerTreeViewImageList.Images.SetKeyName(25, "BRepCharSect_Sel.bmp");
			this.ModelExplorerTreeViewImageList.Images.SetKeyName(26, "SmartLabel.bmp");
			this.ModelExplorerTreeViewImageList.Images.SetKeyName(27, "SmartLabelSelected.bmp");
			// 
			// ItemControlsGroupBox
			// 
			this.ItemControlsGroupBox.Controls.Add(this.btnPosition);
			this.ItemControlsGroupBox.Controls.Add(this.bnDown);
			this.ItemControlsGroupBox.Controls.Add(this.bnUp);
			this.ItemControlsGroupBox.Controls.Add(this.lblLayerValue);
			this.ItemControlsGroupBox.Controls.Add(this.tbName);
			this.ItemControlsGroupBox.Controls.Add(this.lblObjectTypeValue);
			this.ItemControlsGroupBox.Controls.Add(this.lblItemTypeValue);
			this.ItemControlsGroupBox.Controls.Add(this.lblChangePosition);
			this.ItemControlsGroupBox.Controls.Add(this.bnGoTo);
			this.ItemControlsGroupBox.Controls.Add(this.bnSetCurrent);
			this.ItemControlsGroupBox.Controls.Add(this.cbShowLocalFrame);
			this.ItemControlsGroupBox.Controls.Add(this.cbVisible);
			this.ItemControlsGroupBox.Controls.Add(this.lblLayer);
			this.ItemControlsGroupBox.Controls.Add(this.lblName);
			this.ItemControlsGroupBox.Controls.Add(this.lblObjectType);
			this.ItemControlsGroupBox.Controls.Add(this.lblItemType);
			this.ItemControlsGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ItemControlsGroupBox.Location = new System.Drawing.Point(0, 0);
			this.ItemControlsGroupBox.Margin = new System.Windows.Forms.Padding(2);
			this.ItemControlsGroupBox.Name = "ItemControlsGroupBox";
			this.ItemControlsGroupBox.Padding = new System.Windows.Forms.Padding(2);
			this.ItemControlsGroupBox.Size = new System.Drawing.Size(360, 331);
			this.ItemControlsGroupBox.TabIndex = 0;
			this.ItemControlsGroupBox.TabStop = false;
			this.ItemControlsGroupBox.Text = "Selected Item";
			// 
			// btnPosition
			// 
			this.btnPosition.Location = new System.Drawing.Point(16, 295);
			this.btnPosition.Margin = new System.Windows.Forms.Padding(2);
			this.btnPosition.Name = "btnPosition";
			this.btnPosition.Size = new System.Drawing.Size(250, 28);
			this.btnPosition.TabIndex = 14;
			this.btnPosition.Text = "Position and Orientation";
			this.btnPosition.UseVisualStyleBackColor = true;
			this.btnPosition.Click += new System.EventHandler(this.btnPosition_Click);
			// 
			// bnDown
			// 
			this.bnDown.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.bnDown.Image = ((System.Drawing.Image)(resources.GetObject("bnDown.Image")));
			this.bnDown.Location = new System.Drawing.Point(16, 246);
			this.bnDown.Margin = new System.Windows.Forms.Padding(2);
			this.bnDown.Name = "bnDown";
			this.bnDown.Size = new System.Drawing.Size(29, 24);
			this.bnDown.TabIndex = 6;
			this.bnDown.UseVisualStyleBackColor = true;
			this.bnDown.Click += new System.EventHandler(this.bnDown_Click);
			// 
			// bnUp
			// 
			this.bnUp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.bnUp.Image = ((System.Drawing.Image)(resources.GetObject("bnUp.Image")));
			this.bnUp.Location = new System.Drawing.Point(16, 217);
			this.bnUp.Margin = new System.Windows.Forms.Padding(2);
			this.bnUp.Name = "bnUp";
			this.bnUp.Size = new System.Drawing.Size(29, 24);
			this.bnUp.TabIndex = 5;
			this.bnUp.UseVisualStyleBackColor = true;
			this.bnUp.Click += new System.EventHandler(this.bnUp_Click);
			// 
			// lblLayerValue
			// 
			this.lblLayerValue.AutoSize = true;
			this.lblLayerValue.Location = new System.Drawing.Point(113, 110);
			this.lblLayerValue.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.lblLayerValue.Name = "lblLayerValue";
			this.lblLayerValue.Size = new System.Drawing.Size(60, 13);
			this.lblLayerValue.TabIndex = 13;
			this.lblLayerValue.Text = "LayerValue";
			// 
			// tbName
			// 
			this.tbName.Location = new System.Drawing.Point(113, 82);
			this.tbName.Margin = new System.Windows.Forms.Padding(2);
			this.tbName.Name = "tbName";
			this.tbName.Size = new System.Drawing.Size(153, 20);
			this.tbName.TabIndex = 0;
			this.tbName.Leave += new System.EventHandler(this.tbName_Leave);
			this.tbName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbName_KeyPress);
			// 
			// lblObjectTypeValue
			// 
			this.lblObjectTypeValue.AutoSize = true;
			this.lblObjectTypeValue.Location = new System.Drawing.Point(113, 54);
			this.lblObjectTypeValue.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.lblObjectTypeValue.Name = "lblObjectTypeValue";
			this.lblObjectTypeValue.Size = new System.Drawing.Size(89, 13);
			this.lblObjectTypeValue.TabIndex = 11;
			this.lblObjectTypeValue.Text = "ObjectTypeValue";
			// 
			// lblItemTypeValue
			// 
			this.lblItemTypeValue.AutoSize = true;
			this.lblItemTypeValue.Location = new System.Drawing.Point(113, 25);
			this.lblItemTypeValue.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.lblItemTypeValue.Name = "lblItemTypeValue";
			this.lblItemTypeValue.Size = new System.Drawing.Size(78, 13);
			this.lblItemTypeValue.TabIndex = 10;
			this.lblItemTypeValue.Text = "ItemTypeValue";
			// 
			// lblChangePosition
			// 
			this.lblChangePosition.AutoSize = true;
			this.lblChangePosition.Location = new System.Drawing.Point(55, 236);
			this.lblChangePosition.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.lblChangePosition.Name = "lblChangePosition";
			this.lblChangePosition.Size = new System.Drawing.Size(84, 13);
			this.lblChangePosition.TabIndex = 9;
			this.lblChangePosition.Text = "Change Position";
			this.lblChangePosition.Click += new System.EventHandler(this.lblChangePosition_Click);
			// 
			// bnGoTo
			// 
			this.bnGoTo.Location = new System.Drawing.Point(144, 174);
			this.bnGoTo.Margin = new System.Windows.Forms.Padding(2);
			this.bnGoTo.Name = "bnGoTo";
			this.bnGoTo.Size = new System.Drawing.Size(122, 32);
			this.bnGoTo.TabIndex = 4;
			this.bnGoTo.Text = "Go To";
			this.bnGoTo.UseVisualStyleBackColor = true;
			this.bnGoTo.Click += new System.EventHandler(this.bnGoTo_Click);
			// 
			// bnSetCurrent
			// 
			this.bnSetCurrent.Location = new System.Drawing.Point(16, 174);
			this.bnSetCurrent.Margin = new System.Windows.Forms.Padding(2);
			this.bnSetCurrent.Name = "bnSetCurrent";
			this.bnSetCurrent.Size = new System.Drawing.Size(122, 32);
			this.bnSetCurrent.TabIndex = 3;
			this.bnSetCurrent.Text = "Set Current";
			this.bnSetCurrent.UseVisualStyleBackColor = true;
			this.bnSetCurrent.Click += new System.EventHandler(this.bnSetCurrent_Click);
			// 
			// cbShowLocalFrame
			// 
			this.cbShowLocalFrame.AutoSize = true;
			this.cbShowLocalFrame.Location = new System.Drawing.Point(113, 139);
			this.cbShowLocalFrame.Margin = new System.Windows.Forms.Padding(2);
			this.cbShowLocalFrame.Name = "cbShowLocalFrame";
			this.cbShowLocalFrame.Size = new System.Drawing.Size(114, 17);
			this.cbShowLocalFrame.TabIndex = 2;
			this.cbShowLocalFrame.Text = "Show Local Frame";
			this.cbShowLocalFrame.UseVisualStyleBackColor = true;
			this.cbShowLocalFrame.CheckedChanged += new System.EventHandler(this.cbShowLocalFrame_CheckedChanged);
			// 
			// cbVisible
			// 
			this.cbVisible.AutoSize = true;
			this.cbVisible.Location = new System.Drawing.Point(16, 139);
			this.cbVisible.Margin = new System.Windows.Forms.Padding(2);
			this.cbVisible.Name = "cbVisible";
			this.cbVisible.Size = new System.Drawing.Size(56, 17);
			this.cbVisible.TabIndex = 1;
			this.cbVisible.Text = "Visible";
			this.cbVisible.UseVisualStyleBackColor = true;
			this.cbVisible.CheckedChanged += new System.EventHandler(this.cbVisible_CheckedChanged);
			// 
			// lblLayer
			// 
			this.lblLayer.AutoSize = true;
			this.lblLayer.Location = new System.Drawing.Point(16, 110);
			this.lblLayer.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.lblLayer.Name = "lblLayer";
			this.lblLayer.Size = new System.Drawing.Size(36, 13);
			this.lblLayer.TabIndex = 3;
			this.lblLayer.Text = "Layer:";
			// 
			// lblName
			// 
			this.lblName.AutoSize = true;
			this.lblName.Location = new System.Drawing.Point(16, 82);
			this.lblName.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(38, 13);
			this.lblName.TabIndex = 2;
			this.lblName.Text = "Name:";
			// 
			// lblObjectType
			// 
			this.lblObjectType.AutoSize = true;
			this.lblObjectType.Location = new System.Drawing.Point(16, 54);
			this.lblObjectType.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.lblObjectType.Name = "lblObjectType";
			this.lblObjectType.Size = new System.Drawing.Size(68, 13);
			this.lblObjectType.TabIndex = 1;
			this.lblObjectType.Text = "Object Type:";
			// 
			// lblItemType
			// 
			this.lblItemType.AutoSize = true;
			this.lblItemType.Location = new System.Drawing.Point(16, 25);
			this.lblItemType.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.lblItemType.Name = "lblItemType";
			this.lblItemType.Size = new System.Drawing.Size(57, 13);
			this.lblItemType.TabIndex = 0;
			this.lblItemType.Text = "Item Type:";
			// 
			// mExplorerMenu
			// 
			this.mExplorerMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.toolStripMenuItem1,
				this.toolStripMenuItem2,
				this.toolStripMenuItem3,
				this.viewToolStripMenuItem});
			this.mExplorerMenu.Location = new System.Drawing.Point(0, 0);
			this.mExplorerMenu.Name = "mExplorerMenu";
			this.mExplorerMenu.Padding = new System.Windows.Forms.Padding(4, 2, 0, 2);
			this.mExplorerMenu.Size = new System.Drawing.Size(514, 24);
			this.mExplorerMenu.TabIndex = 2;
			this.mExplorerMenu.Text = "menuStrip1";
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.deleteToolStripMenuItem,
				this.detachToolStripMenuItem,
				this.joinToolStripMenuItem,
				this.joinToCurToolStripMenuItem,
				this.subtractToolStripMenuItem,
				this.replicateToolStripMenuItem,
				this.toolStripSeparator1,
				this.newObjectMainMnuItem,
				this.miActionClearAll});
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new System.Drawing.Size(54, 20);
			this.toolStripMenuItem1.Text = "Action";
			// 
			// deleteToolStripMenuItem
			// 
			this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
			this.deleteToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
			this.deleteToolStripMenuItem.Text = "Delete";
			this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
			// 
			// detachToolStripMenuItem
			// 
			this.detachToolStripMenuItem.Name = "detachToolStripMenuItem";
			this.detachToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
			this.detachToolStripMenuItem.Text = "Detach";
			this.detachToolStripMenuItem.Click += new System.EventHandler(this.detachToolStripMenuItem_Click);
			// 
			// joinToolStripMenuItem
			// 
			this.joinToolStripMenuItem.Name = "joinToolStripMenuItem";
			this.joinToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
			this.joinToolStripMenuItem.Text = "Join";
			this.joinToolStripMenuItem.Click += new System.EventHandler(this.OnActionJoin_Click);
			// 
			// joinToCurToolStripMenuItem
			// 
			this.joinToCurToolStripMenuItem.Name = "joinToCurToolStripMenuItem";
			this.joinToCurToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
			this.joinToCurToolStripMenuItem.Text = "Join to cur";
			this.joinToCurToolStripMenuItem.Click += new System.EventHandler(this.OnActionJoinToCurrent_Click);
			// 
			// subtractToolStripMenuItem
			// 
			this.subtractToolStripMenuItem.Name = "subtractToolStripMenuItem";
			this.subtractToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
			this.subtractToolStripMenuItem.Text = "Subtract";
			this.subtractToolStripMenuItem.Click += new System.EventHandler(this.OnActionSubtract_Click);
			// 
			// replicateToolStripMenuItem
			// 
			this.replicateToolStripMenuItem.Name = "replicateToolStripMenuItem";
			this.replicateToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
			this.replicateToolStripMenuItem.Text = "Replicate";
			this.replicateToolStripMenuItem.Click += new System.EventHandler(this.OnActionReplicate_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(133, 6);
			// 
			// newObjectMainMnuItem
			// 
			this.newObjectMainMnuItem.Name = "newObjectMainMnuItem";
			this.newObjectMainMnuItem.Size = new System.Drawing.Size(136, 22);
			this.newObjectMainMnuItem.Text = "New Object";
			this.newObjectMainMnuItem.Click += new System.EventHandler(this.newObjectMainMnuItem_Click);
			// 
			// miActionClearAll
			// 
			this.miActionClearAll.Name = "miActionClearAll";
			this.miActionClearAll.Size = new System.Drawing.Size(136, 22);
			this.miActionClearAll.Text = "Clear All";
			this.miActionClearAll.Visible = false;
			this.miActionClearAll.Click += new System.EventHandler(this.OnActionClearAll);
			// 
			// toolStripMenuItem2
			// 
			this.toolStripMenuItem2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.hideToolStripMenuItem,
				this.showToolStripMenuItem});
			this.toolStripMenuItem2.Name = "toolStripMenuItem2";
			this.toolStripMenuItem2.Size = new System.Drawing.Size(56, 20);
			this.toolStripMenuItem2.Text = "Branch";
			// 
			// hideToolStripMenuItem
			// 
			this.hideToolStripMenuItem.Name = "hideToolStripMenuItem";
			this.hideToolStripMenuItem.Size = new System.Drawing.Size(103, 22);
			this.hideToolStripMenuItem.Text = "Hide";
			this.hideToolStripMenuItem.Click += new System.EventHandler(this.hideToolStripMenuItem_Click);
			// 
			// showToolStripMenuItem
			// 
			this.showToolStripMenuItem.Name = "showToolStripMenuItem";
			this.showToolStripMenuItem.Size = new System.Drawing.Size(103, 22);
			this.showToolStripMenuItem.Text = "Show";
			this.showToolStripMenuItem.Click += new System.EventHandler(this.showToolStripMenuItem_Click);
			// 
			// toolStripMenuItem3
			// 
			this.toolStripMenuItem3.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.selectAllToolStripMenuItem,
				this.clearSelectionToolStripMenuItem});
			this.toolStripMenuItem3.Name = "toolStripMenuItem3";
			this.toolStripMenuItem3.Size = new System.Drawing.Size(67, 20);
			this.toolStripMenuItem3.Text = "Selection";
			// 
			// selectAllToolStripMenuItem
			// 
			this.selectAllToolStripMenuItem.Name = "selectAllToolStripMenuItem";
			this.selectAllToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
			this.selectAllToolStripMenuItem.Text = "Select All";
			this.selectAllToolStripMenuItem.Click += new System.EventHandler(this.selectAllToolStripMenuItem_Click);
			// 
			// clearSelectionToolStripMenuItem
			// 
			this.clearSelectionToolStripMenuItem.Name = "clearSelectionToolStripMenuItem";
			this.clearSelectionToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
			this.clearSelectionToolStripMenuItem.Text = "Clear Selection";
			this.clearSelectionToolStripMenuItem.Click += new System.EventHandler(this.clearSelectionToolStripMenuItem_Click);
			// 
			// viewToolStripMenuItem
			// 
			this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.hideAllToolStripMenuItem,
				this.showAllToolStripMenuItem});
			this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
			this.viewToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
			this.viewToolStripMenuItem.Text = "View";
			// 
			// hideAllToolStripMenuItem
			// 
			this.hideAllToolStripMenuItem.Name = "hideAllToolStripMenuItem";
			this.hideAllToolStripMenuItem.Size = new System.Drawing.Size(120, 22);
			this.hideAllToolStripMenuItem.Text = "Hide All";
			this.hideAllToolStripMenuItem.Click += new System.EventHandler(this.hideAllToolStripMenuItem_Click);
			// 
			// showAllToolStripMenuItem
			// 
			this.showAllToolStripMenuItem.Name = "showAllToolStripMenuItem";
			this.showAllToolStripMenuItem.Size = new System.Drawing.Size(120, 22);
			this.showAllToolStripMenuItem.Text = "Show All";
			this.showAllToolStripMenuItem.Click += new System.EventHandler(this.showAllToolStripMenuItem_Click);
			// 
			// EditPolygonPanelImageList
			// 
			this.EditPolygonPanelImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("EditPolygonPanelImageList.ImageStream")));
			this.EditPolygonPanelImageList.TransparentColor = System.Drawing.Color.Transparent;
			this.EditPolygonPanelImageList.Images.SetKeyName(0, "EditPolygon_AddVertex.png");
			this.EditPolygonPanelImageList.Images.SetKeyName(1, "EditPolygon_DeleteVertex.png");
			// 
			// Explorer
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.ClientSize = new System.Drawing.Size(514, 355);
			this.Controls.Add(this.TreeViewAndControlsSplitContainer);
			this.Controls.Add(this.mExplorerMenu);
			this.HelpButton = true;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(312, 209);
			this.Name = "Explorer";
			this.Text = "Model Explorer";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.OnFormLoad);
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Explorer_KeyPress);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Explorer_KeyDown);
			this.TreeViewAndControlsSplitContainer.Panel1.ResumeLayout(false);
			this.TreeViewAndControlsSplitContainer.Panel2.ResumeLayout(false);
			this.TreeViewAndControlsSplitContainer.ResumeLayout(false);
			this.ItemControlsGroupBox.ResumeLayout(false);
			this.ItemControlsGroupBox.PerformLayout();
			this.mExplorerMenu.ResumeLayout(false);
			this.mExplorerMenu.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

	}
}
