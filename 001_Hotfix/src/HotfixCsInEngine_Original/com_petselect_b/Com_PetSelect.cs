/*
 * Drives a five-slot pet selection strip in which each slot is a Com_PetListTog bound from the
 * prefab's ReferenceMap, and the chosen pet's Index is kept in selectedPet. InitGeneralObjects
 * binds the slots and then runs OnInit. OnInit subscribes RefreshSelf to
 * PlayerDataHolder.OnPetDataChanged and wires each head button to open that slot's pet through
 * PetManager. InitPanel must then record m_Uid, because both refresh paths and the head buttons
 * look up pets by it. Selection changes reach callers through OnChangeSelect and
 * OnDoubleClickCallback, and clearing the selection reports -1 through OnChangeSelect.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Elravex;
using TMPro;
using DG.Tweening;

//宠物选择界面Sp
public class Com_PetSelect: IUIGeneral
{
	//资源路径
	public const string RESPATH = "assets/res/prefabs/ui/common/com_petselect.prefab";

	public  ReferenceCollector collector;
	public  Com_PetListTog m_Com_PetListTog1;
	public  Com_PetListTog m_Com_PetListTog2;
	public  Com_PetListTog m_Com_PetListTog3;
	public  Com_PetListTog m_Com_PetListTog4;
	public  Com_PetListTog m_Com_PetListTog5;

    /// <summary>
    /// -1 means no pet is selected; otherwise this holds the data.Index of the last clicked pet,
    /// not the slot position.
    /// </summary>
    [HideInInspector]
    public int selectedPet = -1;
    [HideInInspector]
    public Com_PetListTog[] m_PetTogs;

    public System.Action<int> OnChangeSelect;
    public System.Action<int> OnDoubleClickCallback;

    /// <summary>
    /// Guards OnInit so the data-change subscription and the button listeners are added only once
    /// per instance.
    /// </summary>
    private bool m_FirstFlag;

	private void OnInit()
	{
		if(m_FirstFlag==false)
		{
			m_FirstFlag=true;
			PlayerDataHolder.OnPetDataChanged+=RefreshSelf;
			m_PetTogs=new Com_PetListTog[5]
			{
				this.m_Com_PetListTog1,
				this.m_Com_PetListTog2,
				this.m_Com_PetListTog3,
				this.m_Com_PetListTog4,
				this.m_Com_PetListTog5
			};
			for(int i=0;i< m_PetTogs.Length;i++)
			{
				// Copying the loop variable gives each listener its own slot number instead of the
				// final value of i.
				int index = i;
				m_PetTogs[index].m_Com_PetHead.Button.onClick.AddListener(() =>
				{
					// The pet list is fetched at click time, so the button opens whatever pet
					// fills the slot then, for the uid stored by InitPanel.
					PetData petldata= PlayerDataHolder.GetPetDatasFromUid(m_Uid)[index];
					Manager<PetManager>.Instance.ShowPet(petldata, Vector2.zero,PET_INFO_CLICK_TYPE.NONE,null,null);
				});
			}
		}
	}

	private void OnClear()
	{
		m_PetTogs = null;
		OnChangeSelect = null;
		OnDoubleClickCallback = null;
		// Unsubscribing from the static event stops PlayerDataHolder from calling RefreshSelf on
		// this strip after it is cleared.
		PlayerDataHolder.OnPetDataChanged -= RefreshSelf;
	}

	public string GetResPath()
	{
		return RESPATH;
	}
	
	public void InitGeneralObjects(GameObject collectorObj)
	{
		ReferenceCollector collector = collectorObj.GetComponent<ReferenceCollector>();
		if(collector!=null)
		{
			this.InitGeneralObjects(collector);
		}
	}

	public void InitGeneralObjects(ReferenceCollector collector)
	{
		
		this.collector = collector;
		UnityEngine.Object[] objects= collector.ReferenceMap;
		m_Com_PetListTog1=new Com_PetListTog();
		m_Com_PetListTog1.InitGeneralObjects(objects[0] as ExportUI);
		m_Com_PetListTog2=new Com_PetListTog();
		m_Com_PetListTog2.InitGeneralObjects(objects[1] as ExportUI);
		m_Com_PetListTog3=new Com_PetListTog();
		m_Com_PetListTog3.InitGeneralObjects(objects[2] as ExportUI);
		m_Com_PetListTog4=new Com_PetListTog();
		m_Com_PetListTog4.InitGeneralObjects(objects[3] as ExportUI);
		m_Com_PetListTog5=new Com_PetListTog();
		m_Com_PetListTog5.InitGeneralObjects(objects[4] as ExportUI);

		OnInit();
	}

	public void ClearGeneralObjects()
	{
		// OnClear runs first so the event handler is removed before the slots it touches are
		// released.
		OnClear();
		this.collector=null;;
		m_Com_PetListTog1.ClearGeneralObjects();
		this.m_Com_PetListTog1=null;
		m_Com_PetListTog2.ClearGeneralObjects();
		this.m_Com_PetListTog2=null;
		m_Com_PetListTog3.ClearGeneralObjects();
		this.m_Com_PetListTog3=null;
		m_Com_PetListTog4.ClearGeneralObjects();
		this.m_Com_PetListTog4=null;
		m_Com_PetListTog5.ClearGeneralObjects();
		this.m_Com_PetListTog5=null;
	}


    #region 逻辑方法
    private string m_Uid;

    /// <summary>
    /// type 0 gives interactive slots with selection callbacks; any other value shows the uid's
    /// pets read-only, with no callbacks.
    /// </summary>
    public void InitPanel(string uid, int type = 0)
    {
        m_Uid = uid;
        //0刷新目前玩家宠物 1根据uid刷新宠物
        if (type == 0)
        {
            RefreshSelf(uid);
        }
        else
        {
            ShowSelfPet(uid);
        }
    }

    //重新刷新自己的宠物数据，如果宠物装备变化了，或者吃药等技能使用了  不管刷新哪个宠物
    private void RefreshSelf(string uid)
    {
        // Calls for any uid other than the one shown are ignored, including those raised through
        // OnPetDataChanged.
        if (m_Uid != uid)
        {
            return;
        }
        var petdata = PlayerDataHolder.GetPetDatasFromUid(uid);
        // Clearing first turns every toggle off and reports -1, so a refresh never leaves an old
        // selection standing.
        ClearSelect();//刷新一次，会清空所有的选择
        // The first five entries of the pet list are shown, one per slot.
        for (var index = 0; index < 5; index++)
        {
            var petldata = petdata[index];
            m_PetTogs[index].SetData(petdata[index], _obj =>
            {
                // The callbacks receive the PetData as an object and store its data.Index; for
                // example, clicking slot 2 when it holds a pet with Index 7 sets selectedPet to 7.
                selectedPet = ((PetData)_obj).data.Index;
                OnChangeSelect?.Invoke(selectedPet);
            }, _obj =>
            {
                selectedPet = ((PetData)_obj).data.Index;
                OnDoubleClickCallback?.Invoke(selectedPet);
            });
            // The shut image is shown for locked pets, those with LockStatus 1.
            m_PetTogs[index].m_Com_PetHead.m_Img_shut.gameObject.SetActive(petldata.data.LockStatus == 1);
        }
    }

    private void ShowSelfPet(string uid)
    {
        if (m_Uid != uid)
        {
            return;
        }
        var petdata = PlayerDataHolder.GetPetDatasFromUid(uid);
        for (var index = 0; index < 5; index++)
        {
            var petldata = petdata[index];
            m_PetTogs[index].SetData(petdata[index], null, null);
            m_PetTogs[index].m_Com_PetHead.m_Img_shut.gameObject.SetActive(petldata.data.LockStatus == 1);
        }
    }
    /// <summary>
    /// 设置是否开放
    /// </summary>
    /// <param name="index"></param>
    /// <param name="used"></param>
    public void SetUseFlg(int index, bool used)
    {
        // Changing a slot's use state also drops the current selection and notifies listeners with
        // -1.
        selectedPet = -1;
        OnChangeSelect?.Invoke(-1);
        //入战成功宠物取消入战显示
        m_PetTogs[index].m_Com_PetHead.m_Img_shut.gameObject.SetActive(used);
    }
    /// <summary>
    /// 宠物是否开启
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    public bool GetShut(int index)
    {
        // The shut image's active state doubles as the slot's state, so this reads whatever
        // SetUseFlg or the last refresh set.
        return m_PetTogs[index].m_Com_PetHead.m_Img_shut.gameObject.activeSelf;
    }
    public void ClearSelect()
    {
        selectedPet = -1;
        OnChangeSelect?.Invoke(-1);
        for (var index = 0; index < m_PetTogs.Length; index++)
        {
            // Slots without a Toggle are skipped.
            if (m_PetTogs[index].Toggle != null)
            {
                m_PetTogs[index].Toggle.isOn = false;
            }
        }
    }
    #endregion
}
