// Stand-in for ExtensityMethodLibrary (a helper library of extension methods): GetPath names a transform
// by its place in the tree.
using System.Text;
using UnityEngine;

namespace ExtensityMethodLibrary
{
    public static class ExtensityMethod
    {
        /// <summary>
        /// "Root/Child/Leaf": the names from the scene root down to this transform; includeSelf false stops
        /// at the parent.
        /// </summary>
        public static string GetPath(this Transform transform, bool includeSelf)
        {
            StringBuilder path = new StringBuilder(includeSelf ? transform.name : "");
            for (Transform t = transform.parent; t != null; t = t.parent)
            {
                path.Insert(0, path.Length > 0 ? t.name + "/" : t.name);
            }
            return path.ToString();
        }
    }
}
