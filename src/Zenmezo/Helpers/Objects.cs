/*
 * Depth-first searches below a GameObject that never test the parent itself. FindChildByTag and
 * FindChildByName visit children in index order and search each child's whole subtree before
 * moving to its next sibling, returning the first match or null. FindComponentsInChilds walks the
 * same order and gathers the T found on each descendant, returning null rather than an empty list
 * when it finds none.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Zenmezo.Helpers
{
    public class Objects
    {
        public static GameObject FindChildByTag(GameObject parentInstance, string tag)
        {
            // A match deep under an earlier child beats a direct match on a later child: if child
            // 0 has a tagged grandchild and child 1 is tagged, the grandchild is returned.
            for (int a = 0; a < parentInstance.transform.childCount; a++)
            {
                var child = parentInstance.transform.GetChild(a);

                if (child != null)
                {
                    if (child.CompareTag(tag))
                    {
                        // Found a child with the desired tag.
                        return child.gameObject;
                    }
                    else
                    {
                        if (child.childCount > 0)
                        {
                            // A null result means this subtree had no match, so the loop goes on
                            // to the next sibling.
                            var childResult = FindChildByTag(child.gameObject, tag);
                            if (childResult != null)
                            {
                                // Found a child with the desired tag.
                                return childResult;
                            }
                        }
                    }
                }

            }
            return null;
        }

        /// <summary>
        /// Same traversal as FindChildByTag, but names are compared with ==, which is
        /// case-sensitive. With duplicate names, the first in depth-first order wins.
        /// </summary>
        public static GameObject FindChildByName(GameObject parentInstance, string Name)
        {
            for (int a = 0; a < parentInstance.transform.childCount; a++)
            {
                var child = parentInstance.transform.GetChild(a);

                if (child != null)
                {
                    if (child.name == Name)
                    {
                        // Found a child with the desired name.
                        return child.gameObject;
                    }
                    else
                    {
                        if (child.childCount > 0)
                        {
                            var childResult = FindChildByName(child.gameObject, Name);
                            if (childResult != null)
                            {
                                // Found a child with the desired name.
                                return childResult;
                            }
                        }
                    }
                }

            }
            return null;
        }

        /// <summary>
        /// GetComponent&lt;T&gt; yields at most one component per descendant, so two components of
        /// type T on the same child contribute one entry.
        /// </summary>
        public static List<T> FindComponentsInChilds<T>(GameObject parentInstance)
        {
            List<T> foundObjects = new List<T>();
            for (int a = 0; a < parentInstance.transform.childCount; a++)
            {
                var child = parentInstance.transform.GetChild(a);

                if (child != null)
                {
                    
                    var componentResult = child.GetComponent<T>();
                    // Each child's own component is added before those from its subtree, which
                    // keeps the list in depth-first order.
                    if (componentResult != null) {
                        foundObjects.Add(componentResult);
                    }
                    if (child.childCount > 0) {
                        var childResult = FindComponentsInChilds<T>(child.gameObject);
                        if (childResult != null)
                        {
                            foundObjects.AddRange(childResult);
                        }
                    }

                }

            }
            // Callers must handle null for no matches, since an empty list is never returned.
            if (foundObjects.Count > 0)
            {
                return foundObjects;
            }
            return null;
        }
    }
}
