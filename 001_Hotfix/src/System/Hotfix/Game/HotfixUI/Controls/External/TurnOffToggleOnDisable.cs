/*
 * Sets the required Toggle off each time this object is disabled, so it reappears unchecked.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Toggle))]
public class TurnOffToggleOnDisable : MonoBehaviour
{
    private Toggle m_Toggle;
    
    void Awake()
    {
        m_Toggle = GetComponent<Toggle>();
    }

    void OnDisable()
    {
        m_Toggle.isOn = false;
    }
}
