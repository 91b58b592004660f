/*
 * Object pools of the table's chips ("chips": chip1 ... chip10000) and cards ("playerCards": card0
 * ... card52). Spawn hands out a pooled object named after the prefab, or makes one: an Image with
 * the prefab's sprite, and for a card also the Button and GameCard that GameSeat uses. Despawn
 * takes the object off its parent at once and keeps it, inactive, for the next Spawn.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class OPool
{
    private static Transform root;
    private static Dictionary<string, Stack<Transform>> free = new Dictionary<string, Stack<Transform>>();

    public static Transform Spawn(string pool, string prefab, Vector3 position, Transform parent, bool isLocal = true, Vector3 euler = default(Vector3))
    {
        Transform t = null;
        Stack<Transform> stack;
        if (free.TryGetValue(pool + "/" + prefab, out stack))
            while (t == null && stack.Count > 0)
                t = stack.Pop();

        if (t == null)
        {
            GameObject go = new GameObject(prefab);
            go.AddComponent<Image>().sprite = Resources.Load<Sprite>(prefab);
            if (pool == "playerCards")
            {
                go.AddComponent<Button>();
                go.AddComponent<GameCard>();
            }
            t = go.transform;
        }

        t.SetParent(parent, false);
        if (isLocal)
            t.localPosition = position;
        else
            t.position = position;
        t.localEulerAngles = euler;
        t.gameObject.SetActive(true);
        return t;
    }

    public static void Despawn(string pool, Transform t)
    {
        if (root == null)
        {
            GameObject go = new GameObject("OPool");
            Object.DontDestroyOnLoad(go);
            root = go.transform;
        }
        t.gameObject.SetActive(false);
        t.SetParent(root, false);

        string key = pool + "/" + t.name;
        if (!free.ContainsKey(key))
            free[key] = new Stack<Transform>();
        free[key].Push(t);
    }
}
