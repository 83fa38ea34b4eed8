// Stand-in for Unity UI Extensions (UnityEngine.UI.Extensions.TableLayoutGroup): lays children out in a table of fixed column widths, filled row by row from the upper left.
namespace UnityEngine.UI.Extensions
{
	/// <summary>
	/// A table layout: each child takes the width of its column; a row is as tall as its tallest child's preferred height,
	/// but at least <see cref="MinimumRowHeight"/>.
	/// </summary>
	public class TableLayoutGroup : LayoutGroup
	{
		[SerializeField] protected float[] columnWidths = new float[1] { 96f };
		[SerializeField] protected float minimumRowHeight = 32f;
		[SerializeField] protected float columnSpacing = 0f;
		/// <summary>
		/// Row spacing is fixed at zero here, with no property to set it. The UI Extensions table
		/// exposes it as RowSpacing.
		/// </summary>
		private float rowSpacing = 0f;
		private float[] preferredRowHeights;

		public float[] ColumnWidths
		{
			get { return columnWidths; }
			set
			{
				columnWidths = value;
				LayoutRebuilder.MarkLayoutForRebuild(rectTransform);
			}
		}

		public float MinimumRowHeight
		{
			get { return minimumRowHeight; }
			set
			{
				minimumRowHeight = value;
				LayoutRebuilder.MarkLayoutForRebuild(rectTransform);
			}
		}

		public float ColumnSpacing
		{
			get { return columnSpacing; }
			set
			{
				columnSpacing = value;
				LayoutRebuilder.MarkLayoutForRebuild(rectTransform);
			}
		}

		private float RowWidth()
		{
			float size = 0;
			int cells = Mathf.Min(rectChildren.Count, columnWidths.Length);
			for (int i = 0; i < cells; i++)
			{
				size += columnWidths[i] + columnSpacing;
			}
			return cells > 0 ? size - columnSpacing : 0;
		}

		internal override void calcSize(int axis, out float min, out float preferred, out float flexible)
		{
			flexible = axis == 0 ? 0 : 1;
			if (axis == 0)
			{
				min = preferred = padding.horizontal + RowWidth();
				return;
			}
			int columnCount = Mathf.Max(1, columnWidths.Length);
			int count = rectChildren.Count;
			int rowCount = Mathf.CeilToInt(count / (float)columnCount);
			preferredRowHeights = new float[rowCount];
			float totalMin = padding.vertical;
			float totalPreferred = padding.vertical;
			if (rowCount > 1)
			{
				totalMin += (rowCount - 1) * rowSpacing;
				totalPreferred += (rowCount - 1) * rowSpacing;
			}
			float rowMin = 0;
			float rowPreferred = 0;
			for (int i = 0; i < count; i++)
			{
				int row = i / columnCount;
				int column = i % columnCount;
				if (column == 0)
				{
					rowMin = minimumRowHeight;
					rowPreferred = minimumRowHeight;
				}
				rowPreferred = Mathf.Max(LayoutUtility.GetPreferredSize(rectChildren[i], 1), rowPreferred);
				rowMin = Mathf.Max(LayoutUtility.GetMinSize(rectChildren[i], 1), rowMin);
				if (column == columnCount - 1 || i == count - 1)
				{
					totalMin += rowMin;
					totalPreferred += rowPreferred;
					preferredRowHeights[row] = rowPreferred;
				}
			}
			min = totalMin;
			preferred = Mathf.Max(totalMin, totalPreferred);
		}

		internal override void setLayout(int axis)
		{
			if (columnWidths == null || columnWidths.Length == 0)
			{
				columnWidths = new float[1] { 0f };
			}
			int columnCount = columnWidths.Length;
			var children = rectChildren;
			if (axis == 0)
			{
				float startX = GetStartOffset(0, RowWidth());
				float positionX = startX;
				for (int i = 0; i < children.Count; i++)
				{
					int column = i % columnCount;
					if (column == 0)
					{
						positionX = startX;
					}
					SetChildAlongAxis(children[i], 0, positionX, columnWidths[column]);
					positionX += columnWidths[column] + columnSpacing;
				}
				return;
			}
			if (preferredRowHeights == null)
			{
				float unusedMin, unusedPreferred, unusedFlexible;
				calcSize(1, out unusedMin, out unusedPreferred, out unusedFlexible);
			}
			int rowCount = preferredRowHeights.Length;
			float required = 0;
			for (int i = 0; i < rowCount; i++)
			{
				required += preferredRowHeights[i];
			}
			if (rowCount > 1)
			{
				required += (rowCount - 1) * rowSpacing;
			}
			float positionY = GetStartOffset(1, required);
			for (int i = 0; i < rowCount; i++)
			{
				for (int j = 0; j < columnCount; j++)
				{
					int index = i * columnCount + j;
					if (index >= children.Count)
					{
						break;
					}
					SetChildAlongAxis(children[index], 1, positionY, preferredRowHeights[i]);
				}
				positionY += preferredRowHeights[i] + rowSpacing;
			}
			preferredRowHeights = null;
		}
	}
}
