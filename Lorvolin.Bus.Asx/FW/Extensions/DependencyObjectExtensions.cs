/*
 * Searches the WPF visual tree for the nearest element of a given type, either upward through
 * parents or downward through children. Both methods are recursive and return null when the start
 * object is null or nothing matches. The start object itself is never tested, only its ancestors
 * or descendants.
 */
using System.Windows.Media;

namespace Lorvolin.Bus.Asx.FW.Extensions
{
	public static class DependencyObjectExtensions
	{
		/// <summary>
		/// 指定したオブジェクトが属する祖先のビジュアルコレクションから、
		/// 指定した型のビジュアルオブジェクトを最初に見つけ出して返します。
		/// </summary>
		/// <typeparam name="T">探索する検索要求オブジェクトの型</typeparam>
		/// <param name="reference">自身のオブジェクト</param>
		/// <returns>
		/// 
		/// 検索要求オブジェクトに対して最初に見つかった要求オブジェクト型の親オブジェクト。
		/// 見つからない場合は nullです。
		/// 
		/// </returns>
		public static T FindFromAncestor<T>(this System.Windows.DependencyObject reference) where T : System.Windows.DependencyObject
		{
			// A null reference returns null instead of throwing, which also ends the recursion at
			// the root.
			if (reference != null)
			{
				System.Windows.DependencyObject parent = VisualTreeHelper.GetParent(reference);

				if (parent != null)
				{
					if (parent is T)
					{
						return (T)parent;
					}
					else
					{
						// The search recurses one parent at a time, so the closest matching
						// ancestor wins. For example, Button → Grid → Window with T = Window
						// returns the Window on the second step.
						return parent.FindFromAncestor<T>();
					}
				}
			}

			return null;
		}

		/// <summary>
		/// 指定したオブジェクトの子孫のビジュアルオブジェクトから、
		/// 指定した型のビジュアルオブジェクトを最初に見つけ出して返します。
		/// </summary>
		/// <typeparam name="T">探索する検索要求オブジェクトの型</typeparam>
		/// <param name="reference">自身のオブジェクト</param>
		/// <returns>
		/// 
		/// 検索要求オブジェクトに対して最初に見つかった要求オブジェクト型の子オブジェクト。
		/// 見つからない場合は nullです。
		/// 
		/// </returns>
		public static T FindFromDescendants<T>(this System.Windows.DependencyObject reference)
											   where T : System.Windows.DependencyObject
		{
			if (reference != null)
			{
				// The search is depth-first. Each child is checked, then its whole subtree is
				// searched before the next sibling, so a deep match under the first child beats a
				// direct match at a later sibling.
				int childrenCount = VisualTreeHelper.GetChildrenCount(reference);

				for (int i = 0; i < childrenCount; i++)
				{
					System.Windows.DependencyObject child = VisualTreeHelper.GetChild(reference, i);
					if (child != null)
					{
						if (child is T)
						{
							return (T)child;
						}
						else
						{
							// A null result from a subtree means no match there, and the loop
							// moves on to the next sibling.
							T descendant = child.FindFromDescendants<T>();
							if (descendant != null)
							{
								return descendant;
							}
						}
					}
				}
			}

			return null;
		}
	}
}
