/*
 * A message box with one button, made in the current scene on first use: Show sets the message and
 * the button's label; the button hides the box and then calls onButton.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class Popup : MonoBehaviour
{
    private static Popup current;

    public Text messageText;
    public Text buttonText;
    private Action onButton;

    public static void Show(string message, string button, Action onButton)
    {
        if (current == null)
        {
            current = new GameObject("Popup").AddComponent<Popup>();
            current.messageText = current.AddChild("Message").AddComponent<Text>();
            Button b = current.AddChild("Button").AddComponent<Button>();
            b.onClick.AddListener(current.OnClickButton);
            current.buttonText = new GameObject("Text").AddComponent<Text>();
            current.buttonText.transform.SetParent(b.transform, false);
        }
        current.messageText.text = message;
        current.buttonText.text = button;
        current.onButton = onButton;
        current.gameObject.SetActive(true);
    }

    GameObject AddChild(string childName)
    {
        GameObject go = new GameObject(childName);
        go.transform.SetParent(transform, false);
        return go;
    }

    public void OnClickButton()
    {
        gameObject.SetActive(false);
        if (onButton != null)
            onButton();
    }
}
