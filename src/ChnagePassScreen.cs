/*
 * Clears the old, new and confirm password input fields each time this object is enabled, so a
 * reopened screen starts empty.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChnagePassScreen : MonoBehaviour
{
    public InputField OldPass;
    public InputField NewPass;
    public InputField ConfirmPass;

    private void OnEnable()
    {
        OldPass.text = string.Empty;
        NewPass.text = string.Empty;
        ConfirmPass.text = string.Empty;
    }

    // Update is called once per frame
    void Update()
    {

    }
}
