namespace Brarenix.Musketeer.Client
{
	using System.Collections;
	using System.Linq;
	using System.Windows.Forms;
	using Shared.CommonHelpers;

	/// <summary>
	/// Reads what the main tree's nodes hold.
	/// </summary>
	public static class NodeEx
	{
		/// <summary>
		/// The entities of type T that the node's Tag (a CompositeObject over an array or one
		/// entity) holds; an empty array when it holds none.
		/// </summary>
		public static T[] GetArray<T>(TreeNode node)
		{
			object obj = node == null ? null : (node.Tag as CompositeObject)?.Object;
			if (obj is IEnumerable)
				return ((IEnumerable)obj).OfType<T>().ToArray();
			return obj is T ? new[] { (T)obj } : new T[0];
		}
	}
}
