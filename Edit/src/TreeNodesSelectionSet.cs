/*
 * Keeps an ordered list of the tree nodes selected in one TreeView and answers questions about the
 * scene objects stored in their Tag properties. Every public modifier changes the list and then
 * raises SelectionChanged once, so listeners see one notification per call. Shift-style range
 * selection goes through Expand, which walks the tree as if it were flattened into display order
 * (GetSemiRange, GetNextFlat) and appends the nodes found. The queries read each node's Tag as
 * SceneItemManaged or SectionNet.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using GeomProxy;

namespace Edit
{
	/// <summary>
	/// Set of selected tree nodes.
	/// </summary>
	internal class TreeNodesSelectionSet
	{
		
		// Events
		public delegate void TreeNodesSelectionSetEvent();
		
		/// <summary>
		/// Raised after Clear, Remove, Add, Expand and AddAll, even when the list did not actually
		/// change.
		/// </summary>
		public event TreeNodesSelectionSetEvent SelectionChanged;

		// Member
		 
		private TreeView					m_tree =null  ;

		/// <summary>
		/// Selected nodes in insertion order; Add and AddRange do not check for duplicates, so a
		/// node added twice appears twice.
		/// </summary>
		private ArrayList					m_nodesArray =new ArrayList() ;

		//*********************************************************************
		// CTOR:
		//
		//*********************************************************************

		public TreeNodesSelectionSet()
		{
		}
		public TreeNodesSelectionSet(TreeView aTree)
		{
			// Needed by IsOnlyOneObjectFromEachBranchSelected, which reads m_tree.Nodes; the
			// parameterless constructor leaves it null.
			m_tree = aTree;
		}
		public int	Count										 
		{
			get
			{
				return m_nodesArray.Count;
			}
		}

		public System.Collections.IEnumerator GetEnumerator()
		{
			return m_nodesArray.GetEnumerator();
		}

		public int	IndexOf(object value)
		{
			return m_nodesArray.IndexOf( value );
		}

		//*********************************************************************
		// GetSelectedSceneItems
		//
		//*********************************************************************

		public ArrayList GetSelectedSceneItems()
		{
			ArrayList sceneItems = new ArrayList();
			System.Collections.IEnumerator iter = this.GetEnumerator();
			while( iter.MoveNext() )
			{
				TreeNode node = iter.Current as TreeNode;
				SceneItemManaged item = node.Tag as SceneItemManaged;
				if( item != null )
				{
					sceneItems.Add(item);
				}
			}
			return sceneItems;
		}

		//*********************************************************************
		// IsOnlyOneObjectFromEachBranchSelected
		// this function returns true if the selection is not empty
		// and no top level branch holds more than one selected node
		//*********************************************************************

		public bool IsOnlyOneObjectFromEachBranchSelected()
		{
			if( Count == 0 )
				return false;
	
			// Each top-level node is checked separately, so one selected node under A and one
			// under B still returns true.
			for (Int32 i =0 ; i < m_tree.Nodes.Count ; i++)
			{
				if (GetSelectedNodesCountInBranch(m_tree.Nodes[i] ) > 1)
					return false;
			}
			return true;
		}

		/// <summary>
		/// this function returns the number of nodes that are selected 
		/// in a branch
		/// </summary>
		/// <param name="rootNode"></param>
		/// <returns></returns>
		private int GetSelectedNodesCountInBranch(TreeNode rootNode)
		{
			// Counts the root itself, then adds the counts of all descendants recursively; each
			// check is a linear search of the list.
			Int32 result = 0;
			if (this.HasNode(rootNode))
			{
				result++;
			}
			for(Int32 i=0 ; i < rootNode.Nodes.Count ; i++)
			{
				result += GetSelectedNodesCountInBranch(rootNode.Nodes[i] );
			}
			return result;
		}

		private bool HasNode(TreeNode node)
		{
			return m_nodesArray.IndexOf(node) >= 0;
		}

		public void Expand(TreeNode node, TreeNode nodePrevClick)
		{
			// With either end missing, nothing is added and no event is raised.
			if (node == null || nodePrevClick == null) return;

			ArrayList setOfNodes = new ArrayList();
			// Example: top-level A with children A1, A2; prev click A, click A2 gives the upward
			// walk A2, A1, stopping at A, so {A2, A1} is appended.
			GetSemiRange(nodePrevClick, node, setOfNodes);
			AddRange(setOfNodes);
		}

		//*********************************************************************
		// Returns the semi-range from node1 towards node0 (node0 not included)
		// Tree nodes behave like a flattened linked list
		// First walks upwards from node1; if node0 is not reached,
		// walks downwards from node1 until node0 or the end of the list
		//*********************************************************************

		public void GetSemiRange(TreeNode node0, TreeNode node1, ArrayList aSet)
		{
			aSet.Clear();
			// Clicking the same node twice yields an empty set, though Expand still raises
			// SelectionChanged via AddRange.
			if (node1 == node0) return; // empty semi-range
			// Loop 1
			TreeNode ptr = node1;
			while (true)
			{
				aSet.Add( ptr );
				ptr = GetNextFlat(ptr, false);
				if (ptr == node0) return; // stop is OK
				// Reaching a top-level node with no previous sibling means node0 lies below node1,
				// so the walk restarts downwards.
				if (ptr == null ) break;
			}
			// Discards the upward nodes collected so far before walking downwards.
			aSet.Clear();
			ptr = node1;
			while (true)
			{
				aSet.Add(ptr);
				ptr = GetNextFlat(ptr, true);
				if (ptr == node0) return; // stop is OK
				// If node0 is never found, the set holds every node from node1 to the end of the
				// flattened list.
				if (ptr == null ) return;
			}
		}	
		//*********************************************************************
		// returns the next node
		// The nodes list in the tree view is thought to be flattened
		//*********************************************************************

		private TreeNode GetNextFlat(TreeNode node, bool bNext)
		{
			if (bNext)
			{
				if (node.FirstNode != null ) return node.FirstNode;
				if (node.NextNode != null ) return node.NextNode;
			}
			else 
			{
				// The node shown just above is the deepest last descendant of the previous
				// sibling, not the sibling itself.
				if (node.PrevNode != null ) return GetLastInBranch(node.PrevNode);
			}
			// Node has no child nor a next node
			// return its parent 
			if (node.Parent == null) return null; // top level node
			if (bNext)
			{
				if (node.Nodes.Count > 0) return node.Nodes[0];
				else return GetNextParent(node);
			}
			// Upward step with no previous sibling: the parent is displayed directly above its
			// first child.
			return node.Parent;
		}
		
	
		private TreeNode GetLastInBranch(TreeNode node)
		{
			while( true )
			{
				if (node.Nodes.Count == 0) return node;
				node = node.LastNode;
			}
		}


		/// <summary>
		/// Climbs ancestors until one has a next sibling; returns null when the last branch ends.
		/// </summary>
		private TreeNode GetNextParent(TreeNode node)
		{		
			while( node != null && node.Parent != null )
			{
				if (node.Parent.NextNode != null) return node.Parent.NextNode;
				node = node.Parent;
			}
			return null;
		}
		//*********************************************************************
		// returns first element
		//*********************************************************************
		public TreeNode GetFirstSafe()
		{
			// Returns the node added earliest, or null when nothing is selected.
			if (Count == 0) return null;
			else return m_nodesArray[0] as TreeNode;
		}

		//*********************************************************************
		//********************** Modifiers
		//*********************************************************************

		private void OnSelectionChanged()
		{
			if(SelectionChanged != null )
				SelectionChanged();
		}
		
		public void Clear()
		{
			m_nodesArray.Clear();
			OnSelectionChanged();
		}
		
		public void Remove(TreeNode obj)
		{
			m_nodesArray.Remove( obj );
			OnSelectionChanged();
		}
		
		public int Add(TreeNode value)
		{
			int index = m_nodesArray.Add( value );
			OnSelectionChanged();
			return index;
		}

		private void AddRange(ArrayList collection)
		{
			m_nodesArray.AddRange( collection);
			OnSelectionChanged();
		}

		//*********************************************************************
		/// <summary>
		/// utility function for adding nodes from tree
		/// </summary>
		/// <param name="nodes"></param>
		/// <param name="bDrillDown"></param>
		public void AddAll(TreeNodeCollection nodes, bool bDrillDown)
		{
			// Raises SelectionChanged once for the whole recursive add rather than once per level.
			RecursiveAddAllNodesFromTree(nodes , bDrillDown);
			OnSelectionChanged();
		}


		private void RecursiveAddAllNodesFromTree(TreeNodeCollection nodes, bool bDrillDown)
		{
			// Appends a whole level first, then each node's descendants, so order is level by
			// level per branch, not display order.
			m_nodesArray.AddRange(nodes);
			if (bDrillDown)
			{
				System.Collections.IEnumerator iter = nodes.GetEnumerator();
				while( iter.MoveNext() )
				{
					TreeNode node = iter.Current as TreeNode;
					RecursiveAddAllNodesFromTree(node.Nodes , bDrillDown);
				}
			}
		}


		//*************************************************************************
		// GetObjectsType
		///returns empty string if no type
		//*************************************************************************
		public String GetObjectsType()
		{
			if( Count == 0 )
				return "";

			String type = "";
			System.Collections.IEnumerator iter = GetEnumerator();
			while( iter.MoveNext() )
			{
				TreeNode node = iter.Current as TreeNode;
				SectionNet section = node.Tag as SectionNet;
				// A node whose Tag is not a SectionNet makes the mixed selection typeless.
				if( section == null )
					return "";

				String sType = section.GetSectionType();
				if( type == "" )
				{
					type = sType;
				}
				// Example: section types "X", "X" give "X"; "X", "Y" return "" as soon as "Y" is
				// seen.
				if( type != sType )
				{
					return "";
				}
			}
			return type;
		}

		//*************************************************************************
		// IsMultipleLayers
		//*************************************************************************
		public bool IsMultipleLayers()
		{
			// Returns false for an empty selection; every Tag must be a SceneItemManaged, since
			// item is dereferenced.
			Boolean bFirst = true;
			string firstName = "";
			System.Collections.IEnumerator iter = GetEnumerator();
			while( iter.MoveNext() )
			{
				TreeNode node = iter.Current as TreeNode;
				SceneItemManaged item = node.Tag as SceneItemManaged;
				string name = item.GetLayerName();
				if( bFirst )
				{
					firstName = name;
					bFirst = false;
				}
				if( firstName != name )
				{
					return true;
				}
			}
			return false;
		}

		public void ShowAll(bool bShow)
		{
			// Changes visibility only, so no SelectionChanged event is raised.
			ShowAll(bShow, false);
		}

		public void ShowAll(bool bShow, bool bIncludeChildren)
		{
			System.Collections.IEnumerator iter = GetEnumerator();
			while( iter.MoveNext() )
			{
				TreeNode node = iter.Current as TreeNode;
				SceneItemManaged item = node.Tag as SceneItemManaged;
				bool bSection = false;
				// Without bIncludeChildren, sections are treated like plain items and only the
				// item itself is toggled.
				if (bIncludeChildren) bSection = item.IsSection();

				if (bSection )
				{
					SectionNet section = item as SectionNet; 
					section.SetVisible(bShow, bIncludeChildren);
					
				}
				else
				{
					item.SetVisible(bShow);
				}
			}
		}

	
	
	}
}
