using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace JalvaTor.Helpers.UIControls
{
		public class CustomPropertyGrid : PropertyGrid
		{
			public CustomPropertyGrid()
			{
			}

			/// <summary>
			/// KeyPreview lets the form see Tab before the focused child. Each call adds another
			/// handler, so calling twice moves two items per Tab.
			/// </summary>
			public void SetParent(Form form)
			{
				if (form == null)
       {
           throw new ArgumentNullException("form");
       }
				form.KeyPreview = true;
				form.KeyDown += new KeyEventHandler(this.Form_KeyDown);
			}
			
			private void Form_KeyDown(object sender, KeyEventArgs e)
			{
				// Convert the Cursor position to the client rectangle of the PropertyGrid
				if (!this.RectangleToScreen(this.ClientRectangle).Contains(Cursor.Position))
				{
					// The Cursor is outside the boundaries of the PropertyGrid, which means the PropertyGrid is not active
					return;
				}

				// Check whether the current processed key is the TAB key. If not, simply return
				if (e.KeyCode != Keys.Tab)
				{
					return;
				}
				// Tab is swallowed whenever the cursor is over the grid, even if the selection
				// cannot move.
				e.Handled = true;
				e.SuppressKeyPress = true;

				// Reaching this point means the current key is the TAB key. 
				// If there is no active label gridItem, simply return
				GridItem activeGridItem = this.SelectedGridItem;
				if (activeGridItem == null)
				{
					return;
				}

				// Find the Root gridItem of the gridView 
				GridItem rootGridItem = activeGridItem;
				// Walks up through Parent until the Root item is reached.
				while (rootGridItem.GridItemType != GridItemType.Root)
				{
					rootGridItem = rootGridItem.Parent;
				}

				// Store all the label gridItems into a List for searching
				List<GridItem> gridItems = new List<GridItem>();
				FindItems(rootGridItem, gridItems);

				// Find the index of the current label gridItem, and Skip to the next one if it is not the last label gridItem
				int currentIndex = gridItems.IndexOf(activeGridItem);
				// At the last property Tab does nothing. An active item not in the list, such as a
				// category, gives -1, so Tab moves to the first property.
				if (currentIndex < gridItems.Count - 1)
				{
					this.SelectedGridItem = gridItems[++currentIndex];
				}
			}
			
			/// <summary>
			/// Collects properties in display order, with children only under expanded properties;
			/// categories are searched but not added.
			/// </summary>
			private void FindItems(GridItem item, List<GridItem> gridItems)
			{
				switch (item.GridItemType)
				{
					case GridItemType.Category:
					case GridItemType.Root:
						foreach (GridItem child in item.GridItems)    // using the 'item.GridItems' search only the visible branches
						{
							FindItems(child, gridItems);
						}
						break;

					case GridItemType.Property:
						gridItems.Add(item);
						if (item.Expanded)
						{
							foreach (GridItem child in item.GridItems) // using the 'item.GridItems' search only the visible branches
							{
								FindItems(child, gridItems);
							}
						}
						break;

					default:
						break;
				}
			}
		}
}
