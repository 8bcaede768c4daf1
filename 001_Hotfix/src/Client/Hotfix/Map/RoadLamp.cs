/*
 * Creates a standalone sprite object for a road lamp, loads its image by id without blocking, and
 * places it under a parent. The constructor starts the load and keeps its handle; the callback
 * stores the asset and sets the sprite. Destroy cancels a pending load, releases the asset and
 * destroys the object.
 */
using System;
using UnityEngine;

public class RoadLamp
{
    private const string lampTexturePathF = "assets/res/art/map/roadlamp/{0}.png";

    private GameObject gameObject;

    private Transform transform;

    private SpriteRenderer spRender;

    public uint id { get; private set; }

    private int loadHandle;

    private UnityEngine.Object asset;

    public RoadLamp(uint id)
    {
        this.id = id;

        gameObject = new GameObject(string.Format("RoadLamp_{0}",id));
        spRender = gameObject.AddComponent<SpriteRenderer>();
        transform = gameObject.transform;

        // The asset path is the lamp id inserted into lampTexturePathF.
        loadHandle = ResourceManager.Instance.LoadAssetAsSoon(string.Format(lampTexturePathF, id), typeof(Sprite), onSpriteLoaded);
    }

    private void onSpriteLoaded(UnityEngine.Object obj)
    {
        // Clearing the handle tells Destroy that no load is pending to cancel.
        loadHandle = 0;

        asset = obj;

        spRender.sprite = obj as Sprite;
    }

    /// <summary>
    /// Resets local rotation and scale to identity after reparenting.
    /// </summary>
    public void SetParent(Transform parent, Vector3 localPos)
    {
        transform.SetParent(parent);
        transform.localPosition = localPos;
        transform.localRotation = Quaternion.identity;
        transform.localScale = Vector3.one;
    }

    public void Destroy()
    {
        if (loadHandle != 0)
        {
            ResourceManager.Instance.RemoveAssetLoadHandle(loadHandle);
            loadHandle = 0;
        }

        // Runs even if the load never finished, in which case asset is still null.
        ResourceManager.Instance.DisposeAsset(asset);
        asset = null;

        if (gameObject!=null)
        {
            GameObject.DestroyImmediate(gameObject);
            gameObject = null;
        }

        transform = null;
        spRender = null;
    }
}
