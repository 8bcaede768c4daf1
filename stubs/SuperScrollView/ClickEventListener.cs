// Stand-in for SuperScrollView's ClickEventListener (SuperScrollView): a component that hands each pointer
// click on its object to the handler set with SetClickEventHandler1.
using System;
using UnityEngine;
using UnityEngine.EventSystems;

namespace SuperScrollView
{
    public class ClickEventListener : MonoBehaviour, IPointerClickHandler
    {
        Action<PointerEventData> m_ClickedHandler;

        public void SetClickEventHandler1(Action<PointerEventData> handler) => m_ClickedHandler = handler;

        public void OnPointerClick(PointerEventData eventData) => m_ClickedHandler?.Invoke(eventData);
    }
}
