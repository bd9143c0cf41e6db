/*
 * Static helpers for walking a Unity transform hierarchy: setting one layer on a whole subtree,
 * depth-first searches by name that return the first match or every match, and path lookups
 * through Transform.Find. The component helpers first resolve a target object through the search
 * or path helpers, then get or add a component on it. A null root yields null, or does nothing
 * when setting layers, and an empty path resolves to the root itself.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CommonGameObject
{
    /// <summary>
    /// 将一个游戏物体层级递归设置为某一层
    /// </summary>
    /// <param name="gObj">游戏物体</param>
    /// <param name="layer">层级</param>
    public static void SetLayerRecursively(GameObject gObj, int layer)
    {
        if (null == gObj)
        {
            return;
        }

        SetLayerRecursively(gObj.transform, layer);
    }

    /// <summary>
    /// 将一个游戏物体层级递归设置为某一层
    /// </summary>
    /// <param name="tran">游戏物体transform</param>
    /// <param name="layer">层级</param>
    public static void SetLayerRecursively(Transform tran, int layer)
    {
        if (null == tran)
        {
            return;
        }

        // Children are handled before the node itself; the order does not change the result since
        // every node in the subtree receives the same layer.
        for (int i = 0; i < tran.childCount; i++)
        {
            SetLayerRecursively(tran.GetChild(i), layer);
        }

        tran.gameObject.layer = layer;
    }

    /// <summary>
    /// 递归查找某一名字的游戏物体
    /// </summary>
    /// <param name="gObj">游戏物体</param>
    /// <param name="objName">物体名</param>
    public static GameObject GetChildRecursively(GameObject gObj, string objName)
    {
        // An empty name returns null rather than trying to match an unnamed object.
        if (null == gObj || string.IsNullOrEmpty(objName))
        {
            return null;
        }

        // Preorder depth-first: the node is tested before its children, so a matching root wins,
        // and among descendants the first match in child order wins; e.g. if child 0 has a deep
        // match and child 1 a direct one, child 0's deep match is returned.
        if (gObj.name == objName)
        {
            return gObj;
        }

        Transform tf = gObj.transform;
        GameObject childObj = null;
        for (int i = 0; i < tf.childCount; i++)
        {
            childObj = GetChildRecursively(tf.GetChild(i).gameObject, objName);
            // Stop at the first hit; if no child matches, childObj keeps the null from the last
            // call.
            if (null != childObj)
            {
                break;
            }
        }

        return childObj;
    }
    /// <summary>
    /// 递归查找某一组件
    /// </summary>
    /// <typeparam name="T">物体组件类</typeparam>
    /// <param name="gObj">游戏物体</param>
    /// <param name="objName">物体名</param>
    public static T GetComponentRecursively<T>(GameObject gObj, string objName) where T : Component
    {
        // Searches by object name anywhere in the subtree, not by hierarchy path; the
        // GetChildComponent overloads take a path instead.
        GameObject target = GetChildRecursively(gObj, objName);
        if (null == target)
        {
            return null;
        }

        return target.GetComponent<T>();
    }

    /// <summary>
    /// 获取游戏子游戏物体
    /// </summary>
    /// <param name="gObj">父游戏物体</param>
    /// <param name="path">子游戏物体HierarchyPath</param>
    /// <returns>子游戏物体</returns>
    public static GameObject GetChild(GameObject gObj, string path)
    {
        if (null == gObj)
        {
            return null;
        }

        if (string.IsNullOrEmpty(path))
        {
            return gObj;
        }

        // Find resolves a slash-separated path relative to this transform and looks only below it,
        // not through the whole scene.
        Transform tran = gObj.transform.Find(path);
        if (null == tran)
        {
            return null;
        }

        return tran.gameObject;
    }

    /// <summary>
    /// 获取游戏子游戏物体
    /// </summary>
    /// <param name="tran">父游戏物体transform</param>
    /// <param name="path">子游戏物体HierarchyPath</param>
    /// <returns>子游戏物体</returns>
    public static GameObject GetChild(Transform tran, string path)
    {
        if (null == tran)
        {
            return null;
        }

        if (string.IsNullOrEmpty(path))
        {
            return tran.gameObject;
        }

        Transform transChild = tran.Find(path);
        if (null == transChild)
        {
            return null;
        }

        return transChild.gameObject;
    }

    /// <summary>
    /// 获取游戏子游戏物体
    /// </summary>
    /// <param name="tran">父游戏物体transform</param>
    /// <param name="path">子游戏物体HierarchyPath</param>
    /// <returns>子游戏物体transform</returns>
    public static Transform GetTranChild(Transform tran, string path)
    {
        if (null == tran)
        {
            return null;
        }

        if (string.IsNullOrEmpty(path))
        {
            return tran;
        }

        Transform tChild = tran.Find(path);
        if (null == tChild)
        {
            return null;
        }

        return tChild;
    }

    /// <summary>
    /// 获取相同名字的子游戏物体
    /// </summary>
    /// <param name="tran">父游戏物体transform</param>
    /// <param name="name">物体名</param>
    /// <returns>子游戏物体</returns>
    public static List<Transform> GetTranChilds(Transform tran, string name)
    {
        if (null == tran)
        {
            return null;
        }

        List<Transform> tranList = new List<Transform>();
        // Unlike GetChildRecursively, this collects every match, root included, in preorder; a
        // non-null root always returns a list, possibly empty, never null.
        if (string.Equals(name, tran.name))
        {
            tranList.Add(tran);
        }

        for (int i = 0; i < tran.childCount; i++)
        {
            List<Transform> childs = GetTranChilds(tran.GetChild(i), name);
            if (childs!=null)
            {
                for (int j = 0; j < childs.Count; j++)
                {
                    tranList.Add(childs[j]);
                }
            }
        }

        return tranList;
    }

    /// <summary>
    /// 获取子游戏物体的组件
    /// </summary>
    /// <typeparam name="T">物体组件类</typeparam>
    /// <param name="gObj">游戏物体</param>
    /// <param name="path">子游戏物体HierarchyPath</param>
    /// <returns>子游戏物体的组件</returns>
    public static T GetChildComponent<T>(GameObject gObj, string path) where T : Component
    {
        // An empty path makes GetChild return gObj itself, so the component is read from the root.
        GameObject target = GetChild(gObj, path);
        if (null == target)
        {
            return null;
        }

        return target.GetComponent<T>();
    }

    /// <summary>
    /// 获取子游戏物体的组件
    /// </summary>
    /// <typeparam name="T">物体组件类</typeparam>
    /// <param name="tran">游戏物体transform</param>
    /// <param name="path">子游戏物体HierarchyPath</param>
    /// <returns>子游戏物体的组件</returns>
    public static T GetChildComponent<T>(Transform tran, string path) where T : Component
    {
        // Same rule as the GameObject overload: an empty path yields tran itself.
        Transform tChild = GetTranChild(tran, path);
        if (null == tChild)
        {
            return null;
        }

        return tChild.GetComponent<T>();
    }

    /// <summary>
    /// Adds a new component on the object at path, or on the root when path is empty; when the path
    /// is not found nothing is added and null is returned.
    /// </summary>
    public static T AddChildComponent<T>(GameObject rootObj, string path) where T : Component
    {
        GameObject target = GetChild(rootObj, path);
        if (null == target)
        {
            return null;
        }
        return target.AddComponent<T>();
    }
}
