/*
 * Relays this object's enable and disable to two UnityEvents assigned in the Inspector, so scene
 * wiring can respond to them.
 */
using UnityEngine;
using UnityEngine.Events;

public class UnityEventOnEnable : MonoBehaviour {

    public UnityEvent m_enableEvent;
    public UnityEvent m_disableEvent;

    private void OnEnable()
    {
        m_enableEvent.Invoke();
    }

    private void OnDisable()
    {
        m_disableEvent.Invoke();
    }
}
