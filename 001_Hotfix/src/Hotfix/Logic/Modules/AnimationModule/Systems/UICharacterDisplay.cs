/*
 * Character display system for UI that can turn the character when it is clicked. Create takes a
 * pooled or new instance, initialises it on the displayer's character image, attaches it to the
 * given entity or a new ECSEntity, and enables click rotation by default. Click listeners sit on
 * the character object and, once a ride exists, on the ride object. Each click calls Rotate(true)
 * and plays a sound effect, and OnDestroy removes both listeners.
 */
using Hotfix.Core;
using UnityEngine;

public class UICharacterDisplay : CharacterDisplaySystem
{
    private bool clickRotate = false;
    private UIEventTrigger characterEventTrigger;
    private UIEventTrigger rideEventTrigger;

    public static UICharacterDisplay Create(Com_UICharacterDisplay displayer, bool clickRotate = true, ECSEntity entity = null)
    {
        UICharacterDisplay sys = ClassPool.Instance.Pop<UICharacterDisplay>();
        if (sys == null)
        {
            sys = new UICharacterDisplay();
        }

        sys.init(displayer.m_Img_Character.gameObject);

        if (entity == null)
        {
            entity = new ECSEntity();
        }

        // The system is added by instance, so on an entity that already has a UICharacterDisplay
        // an error is logged and the old system stays registered.
        entity.AddSystem(sys);

        if (clickRotate)
        {
            sys.setAutoRotate(true);
        }

        return sys;
    }

    private UICharacterDisplay()
    {

    }

    public void SetAutoRotate(bool bl)
    {
        if (clickRotate == bl)
        {
            return;
        }

        setAutoRotate(bl);
    }

    protected override void onRideCreate()
    {
        // A ride created after rotation was enabled gets its click listener here.
        base.onRideCreate();
        if (clickRotate)
        {
            updateRideAutoRotate();
        }
    }

    private void setAutoRotate(bool bl)
    {
        // SpriteRenderer mode never gets click rotation, and clickRotate keeps its value.
        if (renderModel == ERenderSysMode.SpriteRenderer)
        {
            return;
        }

        clickRotate = bl;

        if (characterEventTrigger == null)
        {
            characterEventTrigger = UIEventTrigger.Get(characterGameObject);
        }

        if (clickRotate)
        {
            characterEventTrigger.AddClickListener(onAnimatorClick);
        }
        else
        {
            characterEventTrigger.RemoveClickListener(onAnimatorClick);
        }

        // The same setting is applied to the ride, if one exists, so both objects respond alike.
        updateRideAutoRotate();
    }

    private void updateRideAutoRotate()
    {
        if (rideGameObject != null)
        {
            if (rideEventTrigger == null)
            {
                rideEventTrigger = UIEventTrigger.Get(rideGameObject);
            }

            if (clickRotate)
            {
                rideEventTrigger.AddClickListener(onAnimatorClick);
            }
            else
            {
                rideEventTrigger.RemoveClickListener(onAnimatorClick);
            }
        }
    }

    private void onAnimatorClick(GameObject obj)
    {
        Rotate(true);
        Singleton<AudioUtil>.Instance.PlaySE(51);
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();

        clickRotate = false;
        if (characterEventTrigger != null)
        {
            characterEventTrigger.RemoveClickListener(onAnimatorClick);
            characterEventTrigger = null;
        }

        if (rideEventTrigger != null)
        {
            rideEventTrigger.RemoveClickListener(onAnimatorClick);
            rideEventTrigger = null;
        }
    }
}
