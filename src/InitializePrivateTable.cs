/*
 * Empties every input field in the assigned array whenever this object is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class InitializePrivateTable : MonoBehaviour
{

    public InputField[] Firlds;

    private void OnEnable()
    {
        for (int i = 0; i < Firlds.Length; i++)
        {
            Firlds[i].text = string.Empty;
        }
    }
}
