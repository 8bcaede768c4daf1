// Stand-in for SuperScrollView's ClickEventListener: a component that hands each pointer click on its object
// (the Player's `click PATH` sends one) to the handler that the code set.
using System;
using UnityEngine;
using UnityEngine.EventSystems;

namespace SuperScrollView
{
    public class ClickEventListener : MonoBehaviour, IPointerClickHandler
    {
        private Action<PointerEventData> m_ClickedHandler;

        public void SetClickEventHandler1(Action<PointerEventData> handler)
        {
            m_ClickedHandler = handler;
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            m_ClickedHandler?.Invoke(eventData);
        }
    }
}
