/*
 * Builds a tree of WordContainer nodes, one per content control that has both a tag and a title.
 * The scan covers the document body, every header and footer, and text-box or auto-shape text.
 * Each node records whether the active selection lies in its range. The _peekedContentControls
 * list holds controls already turned into nodes, so a control reached both through its parent's
 * recursion and through a flat collection gets only one node. The list is reset at the start of
 * each scan. Other methods filter the tree by tag prefix, flatten it, find the deepest selected
 * node, or set lock flags on every node.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Office.Interop.Word;
using Lormevik.Generation.Common;
using Word = Microsoft.Office.Interop.Word;

namespace Lormevik.DocGen.Office
{
	public class UtilWordContainer
	{
		#region Properties

		private Document _document;
		/// <summary>
		/// Every node created by AddWordContainer is appended here, and the list is kept across
		/// scans.
		/// </summary>
		private List<WordContainer> _wordContainersFlat;
		/// <summary>
		/// CanAdd rejects any control whose ID is already in this list.
		/// </summary>
		private List<ContentControl> _peekedContentControls;

		#endregion

		#region Constructors

		public UtilWordContainer(Document document)
		{
			_document = document;
			_wordContainersFlat = new List<WordContainer>();
			_peekedContentControls = new List<ContentControl>();
		}

		#endregion

		#region Methods

		public List<WordContainer> GetWordContainersInDocument()
		{
			_peekedContentControls = new List<ContentControl>();
			List<WordContainer> containers = new List<WordContainer>();
			// Scan order matters: body controls are recorded first, so the shape scan at the end
			// skips controls already placed. A nested control added through its parent's recursion
			// is likewise skipped when the flat collection reaches it.
			containers.AddRange(GetWordContainersInContentControls(_document.ContentControls, null));
			containers.AddRange(GetWordContainersInHeaderFooters(_document.Sections));
			containers.AddRange(GetWordContainersInShapes(_document.Shapes, null));
			return containers;
		}

		public List<WordContainer> GetWordContainersInControl(ContentControl contentControl)
		{
			// The list is seeded with the control itself so it cannot become a node in its own
			// subtree.
			_peekedContentControls = new List<ContentControl>() { contentControl, };
			List<WordContainer> containers = new List<WordContainer>();
			containers.AddRange(GetWordContainersInContentControls(contentControl.Range.ContentControls, null));
			containers.AddRange(GetWordContainersInShapeRange(contentControl.Range.ShapeRange, null));
			return containers;
		}
		
		/// <summary>
		/// Children are filtered before their parent, and iteration runs backwards so removals do
		/// not skip entries. A node is removed only if its tag matches no prefix and it has no
		/// remaining children. For example, with filter ["Text_"], a childless "Img_1" is removed,
		/// while "Group_" with child "Text_a" is kept. An empty list or a single empty string
		/// disables filtering. Nodes with a null tag are not removed, and their children are not
		/// filtered.
		/// </summary>
		public void FilterWordContainers(List<WordContainer> wordContainers, List<string> filterTags)
		{
			for (int i = wordContainers.Count - 1; i >= 0; i--)
			{
				if (wordContainers[i].Self.Tag != null)
				{
					FilterWordContainers(wordContainers[i].Children, filterTags);
					if (filterTags.Count > 1 ||
					filterTags.Count == 1 && filterTags[0] != string.Empty)
					{
						string c = filterTags.FirstOrDefault(ft => wordContainers[i].Self.Tag.StartsWith(ft));
						if (string.IsNullOrEmpty(c))
						{
							if(wordContainers[i].Children.Count == 0)
							{
								wordContainers.Remove(wordContainers[i]);
								continue;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Returns a flat list: siblings in reverse order, each node before its descendants.
		/// Descendants are checked even when their parent fails the range test.
		/// </summary>
		public List<WordContainer> GetContainersInRange(List<WordContainer> wordContainers)
		{
			List<WordContainer> containers = new List<WordContainer>();
			for (int i = wordContainers.Count - 1; i >= 0; i--)
			{
				if (UtilRange.SafeInRange(wordContainers[i].Self))
				{
					containers.Add(wordContainers[i]);
				}
				containers.AddRange(GetContainersInRange(wordContainers[i].Children));
			}
			return containers;
		}

		public List<ContentControl> GetContentControls(List<WordContainer> wordContainers)
		{
			// Every tag starts with the empty string, so this returns every control with a
			// non-null tag.
			List<string> filter = new List<string>() { string.Empty };
			return GetContentControls(wordContainers, filter);
		}

		public List<ContentControl> GetContentControls(List<WordContainer> wordContainers, List<string> tagFilters)
		{
			List<ContentControl> controls = new List<ContentControl>();
			foreach (var wordContainer in wordContainers)
			{
				if (wordContainer.Self.Tag != null)
				{
					// Nodes with a null tag are left out, but their children are still visited.
					if (tagFilters.Count(tf => wordContainer.Self.Tag.StartsWith(tf)) > 0)
					{
						controls.Add(wordContainer.Self);
					}
				}
				controls.AddRange(GetContentControls(wordContainer.Children, tagFilters));
			}

			return controls;
		}

		/// <summary>
		/// Takes the first top-level node marked InRange and descends from it. Returns null when no
		/// top-level node is InRange.
		/// </summary>
		public WordContainer GetDeepestChild(List<WordContainer> wordContainers)
		{
			foreach (var wordContainer in wordContainers)
			{
				if (wordContainer.InRange)
				{
					return GetDeepestChild(wordContainer);
				}
			}
			return null;
		}

		/// <summary>
		/// At each level the first child marked InRange is followed. Example: A(in) with children
		/// B(out) and C(in), where C has child D(in), returns D. Null comes back only when the
		/// given node itself is not InRange.
		/// </summary>
		public WordContainer GetDeepestChild(WordContainer wordContainer)
		{
			if (wordContainer.Children.Count > 0)
			{
				foreach (var child in wordContainer.Children)
				{
					if (child.InRange)
					{
						return GetDeepestChild(child);
					}
				}
			}
			if (wordContainer.InRange)
			{
				return wordContainer;
			}
			return null;
		}

		private List<WordContainer> GetWordContainersInHeaderFooterSections(HeaderFooter headerFooter)
		{
			// The peek list is reset per header or footer, so deduplication applies only within
			// one header or footer.
			_peekedContentControls = new List<ContentControl>();
			List<WordContainer> containers = new List<WordContainer>();
			containers.AddRange(GetWordContainersInContentControls(headerFooter.Range.ContentControls, null));
			containers.AddRange(GetWordContainersInShapeRange(headerFooter.Range.ShapeRange, null));
			return containers;
		}

		private List<WordContainer> GetWordContainersInHeaderFooters(Sections sections)
		{
			// The body's peek list is saved and restored around the header/footer scan, so the
			// later shape scan still sees the controls already taken from the body.
			List<ContentControl> peekedBeforeHeaderFooters = _peekedContentControls;
			List<WordContainer> containers = new List<WordContainer>();
			foreach (Microsoft.Office.Interop.Word.Section section in sections)
			{
				foreach (HeaderFooter header in section.Headers)
				{
					containers.AddRange(GetWordContainersInHeaderFooterSections(header));
				}
				foreach (HeaderFooter footer in section.Footers)
				{
					containers.AddRange(GetWordContainersInHeaderFooterSections(footer));
				}
			}

			_peekedContentControls = peekedBeforeHeaderFooters;
			return containers;
		}
	
		private List<WordContainer> GetWordContainersInContentControls(ContentControls contentControls, WordContainer parentContentControl)
		{
			List<WordContainer> containers = new List<WordContainer>();
			foreach (ContentControl contentControl in contentControls)
			{
				if (CanAdd(contentControl, WordContainer.GetSelf(parentContentControl)))
				{
					_peekedContentControls.Add(contentControl);
					AddWordContainer(containers, parentContentControl, contentControl);
				}
			}
			return containers;
		}

		private List<WordContainer> GetWordContainersInShape(WordContainer parentContentControl, Shape shape)
		{
			List<WordContainer> containers = new List<WordContainer>();
			if (shape.Type != Microsoft.Office.Core.MsoShapeType.msoAutoShape &&
				shape.Type != Microsoft.Office.Core.MsoShapeType.msoTextBox)
			{
				// Both callers check the shape type first, so this null never reaches their
				// AddRange calls.
				return null;
			}
			Range safeTextRange = UtilRange.GetSafeTextRange(shape);
			if (safeTextRange != null)
			{
				// If the shape itself is selected in the window, the parent node is marked
				// InRange. This lets GetDeepestChild descend into a selected text box.
				bool shapeInRange = UtilRange.SafeShapeInRange(_document.ActiveWindow.Selection.ShapeRange, shape.ID);
				if(shapeInRange && parentContentControl != null)
				{
					parentContentControl.InRange = true;
				}
				foreach (ContentControl control in safeTextRange.ContentControls)
				{
					if (CanAdd(control, WordContainer.GetSelf(parentContentControl)))
					{
						_peekedContentControls.Add(control);
						AddWordContainer(containers, parentContentControl, control);
					}
				}
			}

			return containers;
		}

		private void AddWordContainer(List<WordContainer> wordContainers, WordContainer parentContentControl, 
			ContentControl control)
		{
			WordContainer container = new WordContainer();
			container.Self = control;
			container.Parent = WordContainer.GetSelf(parentContentControl);
			// Children are built before the node is added to the caller's list. The control is put
			// in the peek list by the caller beforehand, so it is not picked up again from its own
			// range's ContentControls.
			container.InRange = UtilRange.SafeInRange(_document.ActiveWindow.Selection, control.Range);
			_wordContainersFlat.Add(container);
			container.Children.AddRange(GetWordContainersInContentControls(control.Range.ContentControls, container));
			container.Children.AddRange(GetWordContainersInShapeRange(control.Range.ShapeRange, container));
			wordContainers.Add(container);
		}

		/// <summary>
		/// Applies both lock flags to every node at every depth.
		/// </summary>
		public static void UpdateNestedWordContainers(List<WordContainer> wordContainers, 
			bool lockContents, bool lockControl)
		{
			foreach (var wordContainer in wordContainers)
			{
				wordContainer.Self.LockContentControl = lockControl;
				wordContainer.Self.LockContents = lockContents;
				if (wordContainer.Children.Count > 0)
				{
					UpdateNestedWordContainers(wordContainer.Children, lockContents, lockControl);
				}
			}
		}

		private List<WordContainer> GetWordContainersInShapeRange(Word.ShapeRange shapeRange, 
			WordContainer parentContentControl)
		{
			List<WordContainer> containers = new List<WordContainer>();
			foreach (Shape shape in shapeRange)
			{
				if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoAutoShape ||
					shape.Type == Microsoft.Office.Core.MsoShapeType.msoTextBox)
				{
					containers.AddRange(GetWordContainersInShape(parentContentControl, shape));
				}
			}
			return containers;
		}

		private List<WordContainer> GetWordContainersInShapes(Shapes shapes, WordContainer parentContentControl)
		{
			List<WordContainer> containers = new List<WordContainer>();
			foreach (Shape shape in shapes)
			{
				if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoAutoShape ||
					shape.Type == Microsoft.Office.Core.MsoShapeType.msoTextBox)
				{
					containers.AddRange(GetWordContainersInShape(parentContentControl, shape));
				}
			}
			return containers;
		}

		public bool CanAdd(ContentControl contentControl, ContentControl parentContentControl)
		{
			// Controls lacking either a tag or a title never become nodes, and neither do their
			// nested controls through this path.
			if (contentControl.Tag == null || contentControl.Title == null)
			{
				return false;
			}
			if (_peekedContentControls.Count(c => c.ID == contentControl.ID) > 0)
			{
				return false;
			}
			return true;
		}

		#endregion
	}

	public class WordContainer
	{
		#region Properties

		/// <summary>
		/// Holds the parent's ContentControl rather than its WordContainer; it is null for
		/// top-level nodes.
		/// </summary>
		public ContentControl Parent;
		public List<WordContainer> Children;
		public ContentControl Self;
		public bool InRange;

		#endregion

		#region Constructors

		public WordContainer()
		{
			// Children is never null after construction, so callers read Children.Count without a
			// null check.
			Children = new List<WordContainer>();
		}

		#endregion

		#region Static methods

		/// <summary>
		/// Returns null both for a null container and for a container with no control, which lets
		/// top-level scans pass a null parent.
		/// </summary>
		public static ContentControl GetSelf(WordContainer wordContainer)
		{
			if (wordContainer != null && wordContainer.Self != null)
			{
				return wordContainer.Self;
			}
			return null;
		}

		#endregion
	}
}
