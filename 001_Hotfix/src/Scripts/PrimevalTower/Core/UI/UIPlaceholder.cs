using System;
using System.Collections.Generic;
using System.Reflection;
using System.Reflection.Emit;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// 预制体缺失时的空白布局：读取界面类InitGeneralObjects(ReferenceCollector)的绑定代码，
/// 为ReferenceMap的每个序号建一个以绑定字段命名的空节点，挂上它被转换成的组件（嵌套的Com_xxx递归生成ExportUI）
/// </summary>
public static class UIPlaceholder
{
    /// <summary>
    /// One binding found in InitGeneralObjects: index is the ReferenceMap slot, castType the first
    /// isinst/castclass target after the load, comType the nested class whose InitGeneralObjects
    /// receives the element, and name the field name used for the child node.
    /// </summary>
    private struct Entry
    {
        public int index;
        public Type castType;
        public Type comType;
        public string name;
    }

    /// <summary>
    /// Per-type entry lists that are never cleared, so each binding class is scanned only once per
    /// run.
    /// </summary>
    private static readonly Dictionary<Type, List<Entry>> cache = new Dictionary<Type, List<Entry>>();
    /// <summary>
    /// Maps OpCode.Value to its OpCode; built lazily from the public static fields of OpCodes on
    /// the first read.
    /// </summary>
    private static Dictionary<short, OpCode> opCodes;

    /// <summary>
    /// The runtime calls this module initializer before any other code in this module runs, so the
    /// handlers are set up before this module's types are used.
    /// </summary>
    [System.Runtime.CompilerServices.ModuleInitializer]
    internal static void RegisterMissingAssets()
    {
        ResourceManager.MissingAssetHandler = createMissingAsset;
        ScriptableObject.LoadReference = ResourceManager.Instance.LoadAsset;   // 配置资源引用的资源（含缺失时的占位）
        // 列表项预制体（NewListViewItem("Com_xxx")）不在列表里时：本程序集UI根下的列表，按同名界面类生成空白布局
        SuperScrollView.LoopViewPlaceholder.Creators.Add((view, name) =>
        {
            // The list item name is looked up as a type name in this assembly. Only list views
            // under UIManager.RootCanvas are handled; for any other view this creator returns
            // null.
            Type t = typeof(UIPlaceholder).Assembly.GetType(name);
            Canvas root = UIManager.RootCanvas;
            bool own = root != null && view.transform.IsChildOf(root.transform);
            // A name that is an IUIGeneral class gets a full placeholder layout; any other name
            // under the root goes to createListItem, which may also return null.
            return own && t != null && typeof(IUIGeneral).IsAssignableFrom(t) ? Create(t, null) : own ? createListItem(view, name) : null;
        });
    }

    /// <summary>
    /// 不以界面类命名的列表项预制体（如GM指令的"Btn_Commond"）：界面代码NewListViewItem("名字")之后GetComponent&lt;T&gt;()取的组件，空白项上挂上
    /// </summary>
    private static GameObject createListItem(GameObject view, string name)
    {
        const BindingFlags flags = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        // Walks from the list view up through its ancestors, treating each node name as a possible
        // UI class name. It uses the first declared method of such a class that qualifies.
        for (Transform node = view.transform; node != null; node = node.parent)
        {
            Type owner = typeof(UIPlaceholder).Assembly.GetType(node.name);
            if (owner == null || !typeof(IUIGeneral).IsAssignableFrom(owner)) continue;
            foreach (var m in owner.GetMethods(flags))
            {
                var list = read(m);
                int at = list.FindIndex(x => x.code == OpCodes.Ldstr && (string)x.operand == name);
                int get = at < 0 ? -1 : list.FindIndex(at, x => (x.operand as MethodInfo)?.Name == "GetComponent" && ((MethodInfo)x.operand).IsGenericMethod);
                // A method qualifies only if it loads the item name as a string and has a generic
                // GetComponent call at most 30 instructions later. Example: the name loaded at
                // instruction 12 and GetComponent<T> at 20 yields an item node carrying T.
                if (get < 0 || get > at + 30) continue;
                Type want = ((MethodInfo)list[get].operand).GetGenericArguments()[0];
                var item = new GameObject(name, typeof(RectTransform));
                addMissing(item, want);
                return item;
            }
        }
        return null;
    }

    /// <summary>
    /// 缺失图集的空白占位：按任何名字取到一张空白精灵（如占位动画100000的帧精灵）
    /// </summary>
    private class BlankSpriteAtlas : UnityEngine.U2D.SpriteAtlas
    {
        public override Sprite GetSprite(string name)
        {
            // Each call creates a new 2x2 texture and sprite; nothing is cached.
            return Sprite.Create(new Texture2D(2, 2) { name = name }, new Rect(0f, 0f, 2f, 2f), new Vector2(0.5f, 0.5f));
        }
    }

    private static Object createMissingAsset(string path, Type type)
    {
        // Matched by path suffix ignoring case, so 'uiroot.prefab' in any folder gets the
        // generated root.
        if (type == typeof(GameObject) && path.EndsWith("/uiroot.prefab", StringComparison.OrdinalIgnoreCase))
        {
            return CreateUIRoot();
        }
        if (type == typeof(UnityEngine.U2D.SpriteAtlas))
        {
            return new BlankSpriteAtlas { name = System.IO.Path.GetFileNameWithoutExtension(path) };
        }
        // 配置资源（.asset）：文件名是其CreateAssetMenu默认文件名的ScriptableObject类，空白实例
        string file = System.IO.Path.GetFileNameWithoutExtension(path);
        // 以组件类命名的预制体（如配置资源引用的"barrageanim.prefab"）：挂着该组件的空白模板
        Type named = type == typeof(GameObject) && path.EndsWith(".prefab", StringComparison.OrdinalIgnoreCase) ? typeof(UIPlaceholder).Assembly.GetType(file, false, true) : null;
        // named is a case-insensitive match of the file name against this assembly's type names;
        // it is null for non-prefab paths and when nothing matches. Only concrete MonoBehaviour
        // classes are used.
        if (named != null && typeof(MonoBehaviour).IsAssignableFrom(named) && !named.IsAbstract)
        {
            var template = new GameObject(named.Name, typeof(RectTransform));
            // Kept inactive while carry adds components, so their Awake runs only after the blank
            // child nodes and referenced components exist.
            template.SetActive(false);
            carry(template, named);
            template.SetActive(true);
            Object.DontDestroyOnLoad(template);   // 资源不属于场景：切换场景时不销毁
            return template;
        }
        // Only .asset paths search the assembly's types; for other paths the loop has nothing to
        // iterate and the method returns null.
        foreach (Type t in path.EndsWith(".asset", StringComparison.OrdinalIgnoreCase) ? typeof(UIPlaceholder).Assembly.GetTypes() : Type.EmptyTypes)
        {
            // The class must be assignable to the requested type, be a ScriptableObject, and
            // declare a CreateAssetMenu fileName equal to the path's file name; the first such
            // type wins.
            if (type.IsAssignableFrom(t) && typeof(ScriptableObject).IsAssignableFrom(t) && t.GetCustomAttribute<CreateAssetMenuAttribute>()?.fileName == file)
            {
                return ScriptableObject.CreateInstance(t);
            }
        }
        return null;
    }

    /// <summary>
    /// UIRoot的空白占位：UI相机、根Canvas，以及每个EUILayer一个以层名命名的子Canvas
    /// </summary>
    public static GameObject CreateUIRoot()
    {
        var root = new GameObject("uiroot");
        var cameraObj = new GameObject("UICamera");
        cameraObj.transform.SetParent(root.transform, false);
        var camera = cameraObj.AddComponent<Camera>();
        camera.orthographic = true;
        var canvasObj = new GameObject("Canvas", typeof(RectTransform));
        canvasObj.transform.SetParent(root.transform, false);
        var rootCanvas = canvasObj.AddComponent<Canvas>();
        // The root canvas renders through the orthographic UI camera, and the layer canvases below
        // override sorting so they stack by layer value.
        rootCanvas.renderMode = RenderMode.ScreenSpaceCamera;
        rootCanvas.worldCamera = camera;
        foreach (EUILayer layer in Enum.GetValues(typeof(EUILayer)))
        {
            if (layer == EUILayer.Default)
            {
                continue;
            }
            var layerObj = new GameObject(layer.ToString(), typeof(RectTransform));
            layerObj.transform.SetParent(canvasObj.transform, false);
            var canvas = layerObj.AddComponent<Canvas>();
            canvas.overrideSorting = true;
            // Example: Normal (3) sorts at 3000 and Top (5) at 5000, so higher layers draw in
            // front.
            canvas.sortingOrder = (int)layer * 1000;
        }
        return root;
    }

    public static GameObject Create(Type uiType, Transform parent)
    {
        // With a null type, the node is named 'Placeholder', its map is empty and no root
        // components are added.
        var go = new GameObject(uiType != null ? uiType.Name : "Placeholder", typeof(RectTransform));
        if (parent != null)
        {
            go.transform.SetParent(parent, false);
        }
        var collector = go.AddComponent<ReferenceCollector>();
        // Depth starts at 0; makeEntry increments it for nested sub-layouts and stops building
        // them at 8.
        collector.ReferenceMap = buildMap(uiType, go.transform, 0);
        AddRootComponents(uiType, go);
        return go;
    }

    /// <summary>
    /// 导出UI类从collector节点上直接取的组件（collector.GetComponent&lt;T&gt;()等），也挂到占位节点上；给了methods时只看它们（列表回调里temp.collector.GetComponent&lt;T&gt;()）
    /// </summary>
    internal static void AddRootComponents(Type uiType, GameObject go, params MethodBase[] methods)
    {
        if (uiType == null)
        {
            return;
        }
        const BindingFlags flags = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        // When methods are given, as for a list callback, only those are read; otherwise every
        // method declared directly on the UI type is read, not those of its bases.
        foreach (var method in methods.Length > 0 ? methods : uiType.GetMethods(flags))
        {
            var list = read(method);
            for (int i = 0; i < list.Count; i++)
            {
                var field = list[i].operand as FieldInfo;
                // Looks for a load of a ReferenceCollector-typed field, optionally followed by a
                // gameObject or transform getter, and then a generic GetComponent call. Example:
                // loading collector followed by GetComponent<LoopListView2> adds LoopListView2 to
                // the root node.
                if (list[i].code != OpCodes.Ldfld || field == null || !typeof(ReferenceCollector).IsAssignableFrom(field.FieldType))
                {
                    continue;
                }
                int j = i + 1;
                var getter = j < list.Count ? list[j].operand as MethodInfo : null;
                if (getter != null && (getter.Name == "get_gameObject" || getter.Name == "get_transform"))
                {
                    j++;
                }
                var call = j < list.Count ? list[j].operand as MethodInfo : null;
                if (call == null || call.Name != "GetComponent" || !call.IsGenericMethod)
                {
                    continue;
                }
                Type t = call.GetGenericArguments()[0];
                if (typeof(Component).IsAssignableFrom(t) && !t.IsAbstract && !typeof(ReferenceCollector).IsAssignableFrom(t) && go.GetComponent(t) == null)
                {
                    go.AddComponent(t);
                    // These list components also get a ScrollRect, with a Viewport and Content
                    // built by scrollView.
                    if (t == typeof(SuperScrollView.LoopListView2) || t == typeof(SuperScrollView.LoopStaggeredGridView))
                    {
                        // 列表组件在预制体上挂在滚动列表（ScrollRect）上
                        scrollView(go.GetComponent<UnityEngine.UI.ScrollRect>() ?? go.AddComponent<UnityEngine.UI.ScrollRect>());
                    }
                }
            }
        }
    }

    /// <summary>
    /// 从回调方法（如列表的OnCellValid）里找到它用来绑定节点的导出UI类型
    /// </summary>
    public static Type FindBoundType(MethodInfo method)
    {
        return findBoundType(method, 0);
    }

    /// <summary>
    /// 列表回调直接从格子对象上取的组件（OnCellValid(int, GameObject rObj)里rObj.GetComponent&lt;T&gt;()）
    /// </summary>
    public static Type FindCellComponent(MethodInfo method)
    {
        // arg is the argument slot of the GameObject parameter, and instance methods shift it by
        // one because argument 0 is this. Example: a static (int, GameObject) method gives 1 and
        // an instance one gives 2. Without a GameObject parameter the value is -1 or 0 and nothing
        // matches.
        int arg = Array.FindIndex(method.GetParameters(), p => p.ParameterType == typeof(GameObject)) + (method.IsStatic ? 0 : 1);
        var list = read(method);
        for (int i = 0; i + 1 < list.Count; i++)
        {
            var get = list[i + 1].operand as MethodInfo;
            // Only the short ldarg.1 to ldarg.3 forms are recognised, and they must be directly
            // followed by a generic GetComponent whose type argument is a Component.
            bool cell = (arg == 1 && list[i].code == OpCodes.Ldarg_1) || (arg == 2 && list[i].code == OpCodes.Ldarg_2) || (arg == 3 && list[i].code == OpCodes.Ldarg_3);
            if (cell && get != null && get.Name == "GetComponent" && get.IsGenericMethod && typeof(Component).IsAssignableFrom(get.GetGenericArguments()[0]))
            {
                return get.GetGenericArguments()[0];
            }
        }
        return null;
    }

    private static Type findBoundType(MethodBase method, int depth)
    {
        // The method itself is depth 0, so at most two levels of callees below the callback are
        // searched.
        if (method == null || depth > 2)
        {
            return null;
        }
        var calls = new List<MethodBase>();
        foreach (var ins in read(method))
        {
            var called = ins.operand as MethodBase;
            if (called == null)
            {
                continue;
            }
            // A call to a concrete InitGeneralObjects returns at once; calls through the interface
            // are skipped because they name no concrete class.
            if (called.Name == "InitGeneralObjects" && !called.DeclaringType.IsInterface && typeof(IUIGeneral).IsAssignableFrom(called.DeclaringType))
            {
                return called.DeclaringType;
            }
            // Only callees in the same module are followed, so library methods are never read.
            if (called.Module == method.Module)
            {
                calls.Add(called);
            }
        }
        // Callees are searched only after this whole method has been read, and in call order, so a
        // direct match anywhere here wins over one found deeper.
        for (int i = 0; i < calls.Count; i++)
        {
            var found = findBoundType(calls[i], depth + 1);
            if (found != null)
            {
                return found;
            }
        }
        return null;
    }

    private static Object[] buildMap(Type uiType, Transform root, int depth)
    {
        var entries = scan(uiType);
        int count = 0;
        for (int i = 0; i < entries.Count; i++)
        {
            // The map is sized by the highest index seen, so unused slots in between stay null.
            // Example: entries at 0, 1 and 4 give a 5-slot map with slots 2 and 3 null.
            count = Math.Max(count, entries[i].index + 1);
        }
        var map = new Object[count];
        for (int i = 0; i < entries.Count; i++)
        {
            var e = entries[i];
            // When several entries share an index, the first one creates the node and the later
            // ones are ignored.
            if (map[e.index] == null)
            {
                map[e.index] = makeEntry(e, root, depth);
            }
        }
        // Runs only after every slot exists, because it finds nodes by field name in the finished
        // map.
        addAskedComponents(uiType, entries, map, root);
        return map;
    }

    /// <summary>
    /// 界面代码对绑定节点（或根节点collector）GetComponent&lt;T&gt;()取的组件，预制体上本就挂着：空白节点也挂上
    /// </summary>
    private static void addAskedComponents(Type uiType, List<Entry> entries, Object[] map, Transform root)
    {
        if (uiType == null)
        {
            return;
        }
        var byName = new Dictionary<string, Object>();
        for (int i = 0; i < entries.Count; i++)
        {
            // Maps each field name to its bound object; a later entry with the same name replaces
            // an earlier one.
            byName[entries[i].name] = map[entries[i].index];
        }
        const BindingFlags flags = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        var methods = new List<MethodBase>();
        // Collects the methods of the UI class and its base classes within the same module,
        // including those of non-public nested types.
        for (Type t = uiType; t != null && t.Module == uiType.Module; t = t.BaseType)
        {
            methods.AddRange(t.GetMethods(flags));
            foreach (var nested in t.GetNestedTypes(BindingFlags.NonPublic))
            {
                methods.AddRange(nested.GetMethods(flags));
            }
        }
        // 界面泛型方法按约束new出、交给界面根节点的类（ScreenTransitionPanel.DoTransition<T>的转场效果）：它们在rootContent下Find的节点
        foreach (var gm in uiType.GetMethods(flags))
        {
            // For generic methods, only the first type parameter's constraints are examined. For a
            // constraint with a rootContent property, each concrete class in the module that
            // satisfies it contributes its methods.
            foreach (var c in gm.IsGenericMethodDefinition ? gm.GetGenericArguments()[0].GetGenericParameterConstraints() : Type.EmptyTypes)
            {
                foreach (var t in uiType.Module.GetTypes())
                {
                    if (c.GetProperty("rootContent") != null && c.IsAssignableFrom(t) && !t.IsAbstract) methods.AddRange(t.GetMethods(flags));
                }
            }
        }
        foreach (var m in methods)
        {
            var list = read(m);
            var copies = new Dictionary<int, string>();
            // 存进数组的绑定节点（arr[i] = m_X）：arr[i].GetComponent<T>()取的组件，它们都挂上
            var stored = new List<string>();
            // First pass: records fields that are stored straight into an array element, so later
            // array-element GetComponent calls can reach every such node.
            for (int i = 0; i + 1 < list.Count; i++)
            {
                if (list[i].code == OpCodes.Ldfld && list[i + 1].code == OpCodes.Stelem_Ref)
                {
                    stored.Add(((FieldInfo)list[i].operand).Name);
                }
            }
            for (int i = 0; i + 1 < list.Count; i++)
            {
                var field = list[i].operand as FieldInfo;
                var called = list[i + 1].operand as MethodInfo;
                int slot = localIndex(list[i], true);
                // A local stored right after an Instantiate call is remembered as a copy of the
                // first bound field loaded in the few instructions before it.
                if (slot >= 0 && i > 0 && (list[i - 1].operand as MethodInfo)?.Name == "Instantiate")
                {
                    // raw = Instantiate(m_Obj_X, …)：局部变量raw是m_Obj_X节点的复制，raw.GetComponent<T>()的组件挂在m_Obj_X上
                    for (int k = Math.Max(0, i - 6); k < i - 1; k++)
                    {
                        var source = list[k].operand as FieldInfo;
                        if (list[k].code == OpCodes.Ldfld && source != null && byName.ContainsKey(source.Name))
                        {
                            copies[slot] = source.Name;
                            break;
                        }
                    }
                }
                // A generic GetComponent directly after Instantiate: the template is the first
                // bound field among the six instructions before the Instantiate.
                if ((list[i].operand as MethodInfo)?.Name == "Instantiate" && called != null && called.Name == "GetComponent" && called.IsGenericMethod)
                {
                    // Instantiate(m_Obj_X, …).GetComponent<T>()：m_Obj_X是挂着T的模板（T序列化的控件各一个空白子节点，T自身GetComponent取的组件也挂上）
                    var source = list.GetRange(Math.Max(0, i - 6), Math.Min(i, 6)).Find(x => x.code == OpCodes.Ldfld && byName.ContainsKey(((FieldInfo)x.operand).Name));
                    GameObject template = source.operand != null ? nodeOf(byName[((FieldInfo)source.operand).Name]) : null;
                    Type asked = called.GetGenericArguments()[0];
                    // Only MonoBehaviour types are carried onto the template; other requested
                    // component types are left alone.
                    if (template != null && template.GetComponent(asked) == null && typeof(MonoBehaviour).IsAssignableFrom(asked))
                    {
                        carry(template, asked);
                    }
                    continue;
                }
                slot = localIndex(list[i], false);
                string copied;
                // A later load of such a local followed by a generic GetComponent adds the
                // component to the original bound node; Transform types are skipped.
                if (slot >= 0 && copies.TryGetValue(slot, out copied) && called != null && called.Name == "GetComponent" && called.IsGenericMethod)
                {
                    Type asked = called.GetGenericArguments()[0];
                    if (!typeof(Transform).IsAssignableFrom(asked))
                    {
                        addMissing(nodeOf(byName[copied]), asked);
                    }
                    continue;
                }
                Object keyed;
                if (list[i].code == OpCodes.Ldfld && field != null && called != null && (called.Name == "get_transform" || called.Name == "get_content")
                    && byName.TryGetValue(field.Name, out keyed) && called.DeclaringType.IsInstanceOfType(keyed))
                {
                    // m_X.transform.GetChild(i)（数字键盘的键、翻页列表的页）：预制体上本有的子节点；代码没数过子节点数的，给十个以序号命名的空节点
                    int at = nextCall(list, i + 2), after = at >= 0 ? nextCall(list, at + 1) : -1;
                    if (at >= 0 && (list[at].operand as MethodInfo)?.Name == "GetChild" && !counted(list, field))
                    {
                        var get = after >= 0 ? list[after].operand as MethodInfo : null;
                        Type asked = get != null && get.Name == "GetComponent" && get.IsGenericMethod ? get.GetGenericArguments()[0] : null;
                        // The transform or content getter is invoked on the bound object to reach
                        // the parent node. The first ten children keep any that exist and fill the
                        // rest, named by index. Example: with 3 existing children, nodes '3' to
                        // '9' are created.
                        var node = (Transform)called.Invoke(keyed, null);
                        for (int k = 0; k < 10; k++)
                        {
                            var key = k < node.childCount ? node.GetChild(k).gameObject : new GameObject(k.ToString(), typeof(RectTransform));
                            key.transform.SetParent(node, false);
                            if (asked != null) addMissing(key, asked);
                        }
                        continue;
                    }
                }
                // An array element followed by GetComponent<T>: the element index is unknown, so T
                // is added to every node recorded in the first pass.
                if (list[i].code == OpCodes.Ldelem_Ref && called != null && called.Name == "GetComponent" && called.IsGenericMethod)
                {
                    Type inArray = called.GetGenericArguments()[0];
                    foreach (var name in stored)
                    {
                        Object o;
                        addMissing(byName.TryGetValue(name, out o) ? nodeOf(o) : null, inArray);
                    }
                    continue;
                }
                bool rootContent = called != null && called.Name == "get_rootContent";
                // Matches collector.transform.Find("path"), or rootContent.Find, with the path
                // string two instructions after the field and Find right after the string.
                if ((rootContent || list[i].code == OpCodes.Ldfld && field != null && called != null && called.Name == "get_transform") && i + 3 < list.Count
                    && list[i + 2].code == OpCodes.Ldstr && (list[i + 3].operand as MethodInfo)?.Name == "Find")
                {
                    // collector.transform.Find("路径")（.GetComponent<T>()）：预制体上本有的子节点
                    Object at;
                    // m_Com_X.collector.transform.Find(…)：在该组件的节点下
                    FieldInfo comOwner = !rootContent && field.Name == "collector" && i > 0 && list[i - 1].code == OpCodes.Ldfld ? list[i - 1].operand as FieldInfo : null;
                    string bound = rootContent ? "collector" : comOwner != null ? comOwner.Name : field.Name;
                    // The collector field stands for the layout root; any other name is resolved
                    // through byName and may be null.
                    GameObject found = bound == "collector" ? root.gameObject
                        : byName.TryGetValue(bound, out at) ? nodeOf(at) : null;
                    var parents = new List<GameObject>();
                    if (found != null)
                    {
                        parents.Add(found);
                    }
                    else if (comOwner == null && !field.DeclaringType.IsAssignableFrom(uiType))
                    {
                        // heads[k].m_Img_X.transform.Find(…)（子布局类的节点）：在每个该类型子布局的m_Img_X下
                        foreach (var ne in scan(field.DeclaringType))
                        {
                            for (int k = 0; k < entries.Count; k++)
                            {
                                var nested = map[entries[k].index] as ReferenceCollector;
                                // Keeps entries whose nested class is the field's declaring class
                                // and whose ReferenceCollector has a slot at that field's index;
                                // each such node becomes a Find parent.
                                if (ne.name == field.Name && entries[k].comType == field.DeclaringType && nested != null && ne.index < nested.ReferenceMap.Length)
                                {
                                    var o = nested.ReferenceMap[ne.index];
                                    var g = nodeOf(o);
                                    if (g != null) parents.Add(g);
                                }
                            }
                        }
                    }
                    foreach (var parent in parents)
                    {
                        Transform node = parent.transform;
                        // Each path segment is found or created in turn, so 'Top/Icon' reuses or
                        // makes Top and then Icon beneath it.
                        foreach (var part in ((string)list[i + 2].operand).Split('/'))
                        {
                            var next = node.Find(part);
                            if (next == null)
                            {
                                next = new GameObject(part, typeof(RectTransform)).transform;
                                next.SetParent(node, false);
                            }
                            node = next;
                        }
                        // The component type comes from a generic GetComponent directly after
                        // Find; abstract types and Transforms are not added.
                        var get = i + 4 < list.Count ? list[i + 4].operand as MethodInfo : null;
                        if (get != null && get.Name == "GetComponent" && get.IsGenericMethod)
                        {
                            Type asked = get.GetGenericArguments()[0];
                            if (typeof(Component).IsAssignableFrom(asked) && !asked.IsAbstract && !typeof(Transform).IsAssignableFrom(asked) && node.gameObject.GetComponent(asked) == null)
                            {
                                node.gameObject.AddComponent(asked);
                            }
                        }
                    }
                    continue;
                }
                // Steps over a gameObject getter so that the following GetComponent is treated as
                // called on the field directly.
                if (called != null && called.Name == "get_gameObject" && i + 2 < list.Count)
                {
                    // m_X.gameObject.GetComponent<T>()
                    called = list[i + 2].operand as MethodInfo;
                }
                if (list[i].code != OpCodes.Ldfld || field == null || called == null || (called.Name != "GetComponent" && called.Name != "GetComponentInChildren") || !called.IsGenericMethod)
                {
                    continue;
                }
                Type want = called.GetGenericArguments()[0];
                // Only concrete, non-Transform components can be added; any other requested type
                // is ignored.
                if (!typeof(Component).IsAssignableFrom(want) || want.IsAbstract || typeof(Transform).IsAssignableFrom(want))
                {
                    continue;
                }
                Object obj;
                // m_Com_X.collector.GetComponent<T>()：组件挂在该子布局的根节点上
                var owner = field.Name == "collector" && i > 0 && list[i - 1].code == OpCodes.Ldfld ? list[i - 1].operand as FieldInfo : null;
                // A collector field of a class that is neither the UI type nor one of its bases,
                // with no owning field loaded before it: the component goes on the root of every
                // nested layout of that class.
                if (owner == null && field.Name == "collector" && !field.DeclaringType.IsAssignableFrom(uiType))
                {
                    // com.collector.GetComponent<T>()（com为局部变量）：挂在该类型的子布局根节点上
                    for (int k = 0; k < entries.Count; k++)
                    {
                        var at = map[entries[k].index] as Component;
                        if (entries[k].comType == field.DeclaringType && at != null)
                        {
                            addMissing(at.gameObject, want);
                        }
                    }
                    continue;
                }
                // A binding field of another IUIGeneral class that is not in this layout's map:
                // the component goes on every node in the layout named after the field, inactive
                // ones included.
                if (owner == null && called.Name == "GetComponent" && !byName.ContainsKey(field.Name) && !field.DeclaringType.IsAssignableFrom(uiType)
                    && typeof(IUIGeneral).IsAssignableFrom(field.DeclaringType))
                {
                    // com.m_X.GetComponent<T>()（子布局的绑定节点）：挂在各子布局里以该字段命名的节点上
                    foreach (var node in root.GetComponentsInChildren<Transform>(true))
                    {
                        if (node.name == field.Name) addMissing(node.gameObject, want);
                    }
                    continue;
                }
                // The target is resolved in order: the owning sub-layout's root, then the layout
                // root for collector, then the bound node by name. An unknown field gives null,
                // and nothing is added.
                GameObject go = owner != null ? (byName.TryGetValue(owner.Name, out obj) ? (obj as Component)?.gameObject : null)
                    : field.Name == "collector" ? root.gameObject
                    : byName.TryGetValue(field.Name, out obj) ? nodeOf(obj) : null;
                // GetComponentInChildren is called with includeInactive true, so an existing
                // component on the node or any descendant prevents adding a child.
                if (go != null && called.Name == "GetComponentInChildren" && go.GetComponentInChildren(want, true) == null)
                {
                    // m_X.GetComponentInChildren<T>()：预制体里该节点下的子节点（如按钮的文字）
                    var inner = new GameObject(want.Name, typeof(RectTransform));
                    inner.transform.SetParent(go.transform, false);
                    inner.AddComponent(want);
                }
                else if (go != null && called.Name == "GetComponent" && go.GetComponent(want) == null)
                {
                    // 同克隆的模板：序列化的控件各一个空白子节点，在它Awake之前（ScreenLocker的ScreenLockerHandle）
                    bool on = go.activeSelf;
                    // Deactivated around carry so that the component's Awake runs only after its
                    // references are filled; the previous active state is then restored.
                    go.SetActive(false);
                    carry(go, want);
                    go.SetActive(on);
                }
            }
        }
    }

    /// <summary>
    /// 绑定表里的对象所在的节点：GameObject本身，或组件的gameObject
    /// </summary>
    private static GameObject nodeOf(Object o)
    {
        // Returns null for anything that is neither a GameObject nor a Component, and for null.
        return o as GameObject ?? (o as Component)?.gameObject;
    }

    /// <summary>
    /// 模板节点挂上组件asked：它序列化的控件各一个空白子节点，它自身GetComponent取的组件也挂上
    /// </summary>
    private static void carry(GameObject template, Type asked)
    {
        addMissing(template, asked);
        // Fills the new component's references through EntityPlaceholder.fill. It then reads every
        // method declared on the component type and adds each generically requested component to
        // the same node.
        EntityPlaceholder.fill(template.GetComponent(asked), 1);
        foreach (var m2 in asked.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
        {
            read(m2).ForEach(x => { var get = x.operand as MethodInfo; if (get != null && get.Name == "GetComponent" && get.IsGenericMethod) addMissing(template, get.GetGenericArguments()[0]); });
        }
    }

    /// <summary>
    /// 节点上还没有的、可挂的组件类型，挂上
    /// </summary>
    private static void addMissing(GameObject node, Type type)
    {
        // Null nodes, non-component types, abstract types and types already present are ignored
        // without error.
        if (node != null && typeof(Component).IsAssignableFrom(type) && !type.IsAbstract && node.GetComponent(type) == null)
        {
            node.AddComponent(type);
        }
    }

    /// <summary>
    /// 从第start条起（8条以内）的第一个方法调用的序号
    /// </summary>
    private static int nextCall(List<Instruction> list, int start)
    {
        // Example: with start 10, a call at 14 returns 14; a first call at 18 is not below start +
        // 8, so -1 is returned.
        int at = start < list.Count ? list.FindIndex(start, x => x.code == OpCodes.Call || x.code == OpCodes.Callvirt) : -1;
        return at >= 0 && at < start + 8 ? at : -1;
    }

    /// <summary>
    /// 方法里数过该节点的子节点数（m_X.transform.childCount）
    /// </summary>
    private static bool counted(List<Instruction> list, FieldInfo field)
    {
        for (int k = 0; k + 2 < list.Count; k++)
        {
            // Looks for the field two instructions before a childCount getter, that is field,
            // transform getter, childCount.
            if (list[k].operand == (object)field && (list[k + 2].operand as MethodInfo)?.Name == "get_childCount") return true;
        }
        return false;
    }

    private static Object makeEntry(Entry e, Transform root, int depth)
    {
        var child = new GameObject(e.name, typeof(RectTransform));
        child.transform.SetParent(root, false);
        Type t = e.castType;
        // A nested class or a ReferenceCollector cast gets an ExportUI. Its own map is built only
        // when the nested class is known and depth is below 8.
        if (e.comType != null || (t != null && typeof(ReferenceCollector).IsAssignableFrom(t)))
        {
            var export = child.AddComponent<ExportUI>();
            if (e.comType != null && depth < 8)
            {
                export.ReferenceMap = buildMap(e.comType, child.transform, depth + 1);
                AddRootComponents(e.comType, child);
            }
            return export;
        }
        // Untyped, GameObject, Object and non-component casts return the node itself, Transform
        // casts return its transform, and abstract components also return the node because they
        // cannot be added.
        if (t == null || t == typeof(GameObject) || t == typeof(Object) || !typeof(Component).IsAssignableFrom(t))
        {
            return child;
        }
        if (typeof(Transform).IsAssignableFrom(t))
        {
            return child.transform;
        }
        if (t.IsAbstract)
        {
            return child;
        }
        Component component = child.GetComponent(t) ?? child.AddComponent(t);
        var scrollRect = component as UnityEngine.UI.ScrollRect;
        if (scrollRect != null)
        {
            scrollView(scrollRect);
        }
        if (component is UnityEngine.UI.Slider && e.name == "m_USld_SettingBar")
        {
            ((UnityEngine.UI.Slider)component).maxValue = 10;   // 连续洗档的目标条（Com_SettingPetBar）：预制体上的范围0–10
        }
        var button = component as UnityEngine.UI.Button;
        if (button != null && button.targetGraphic == null)
        {
            // 按钮：节点上的Image是它的目标图形（button.image）
            button.targetGraphic = child.GetComponent<UnityEngine.UI.Graphic>() ?? child.AddComponent<UnityEngine.UI.Image>();
        }
        var tmpInput = component as TMPro.TMP_InputField;
        // Only an input field with no text component yet is filled. It gets TextMeshProUGUI
        // placeholder and text nodes under a Text Area child; the sprite asset stays null if the
        // Resources entry does not exist.
        if (tmpInput != null && tmpInput.textComponent == null)
        {
            // 输入框：Text Area下的Placeholder（提示文字）与Text（输入的文字）
            var area = new GameObject("Text Area", typeof(RectTransform));
            area.transform.SetParent(child.transform, false);
            var placeholder = new GameObject("Placeholder", typeof(RectTransform));
            placeholder.transform.SetParent(area.transform, false);
            var text = new GameObject("Text", typeof(RectTransform));
            text.transform.SetParent(area.transform, false);
            tmpInput.placeholder = placeholder.AddComponent<TMPro.TextMeshProUGUI>();
            tmpInput.textComponent = text.AddComponent<TMPro.TextMeshProUGUI>();
            // 输入的文字可带表情（聊天输入框）：表情图集（Resources/Sprite_Assets/chatemoji，空白的表情）
            tmpInput.textComponent.spriteAsset = Resources.Load<TMPro.TMP_SpriteAsset>("Sprite_Assets/chatemoji");
        }
        return component;
    }

    /// <summary>
    /// 滚动列表：Viewport下的Content承载列表项；列表占屏幕大小，Viewport铺满列表，Content贴顶横向铺满（如Unity的Scroll View）
    /// </summary>
    private static void scrollView(UnityEngine.UI.ScrollRect scrollRect)
    {
        // Content that is already set stops the method, so repeated calls keep the first setup.
        // Otherwise the list is sized to the screen in pixels (for example 1920x1080), and content
        // starts with zero height at the top, with a top-left pivot.
        if (scrollRect.content != null)
        {
            return;
        }
        ((RectTransform)scrollRect.transform).sizeDelta = new Vector2(Screen.width, Screen.height);
        var viewport = new GameObject("Viewport", typeof(RectTransform));
        viewport.transform.SetParent(scrollRect.transform, false);
        var viewRect = (RectTransform)viewport.transform;
        viewRect.anchorMin = Vector2.zero;
        viewRect.anchorMax = Vector2.one;
        viewRect.sizeDelta = Vector2.zero;
        var content = new GameObject("Content", typeof(RectTransform));
        content.transform.SetParent(viewport.transform, false);
        var contentRect = (RectTransform)content.transform;
        contentRect.anchorMin = new Vector2(0f, 1f);
        contentRect.anchorMax = Vector2.one;
        contentRect.pivot = new Vector2(0f, 1f);
        contentRect.sizeDelta = Vector2.zero;
        scrollRect.viewport = viewRect;
        scrollRect.content = contentRect;
    }

    private static List<Entry> scan(Type uiType)
    {
        List<Entry> entries;
        if (uiType == null)
        {
            return new List<Entry>();
        }
        if (cache.TryGetValue(uiType, out entries))
        {
            return entries;
        }
        entries = new List<Entry>();
        // Cached before reading, so a type without InitGeneralObjects caches its empty list too.
        cache[uiType] = entries;
        MethodInfo method = findInit(uiType);
        if (method == null)
        {
            return entries;
        }
        var list = read(method);
        // lastInt is the pending ReferenceMap index from the latest constant or counter; lastField
        // is the latest loaded field, used to name nested layouts.
        int lastInt = -1;
        string lastField = null;
        var counters = new Dictionary<int, int>();
        for (int i = 0; i < list.Count; i++)
        {
            var ins = list[i];
            int value;
            int counter = localIndex(ins, false);
            // The pattern ldloc n, dup, ldc.i4.1, add, stloc n uses the counter before
            // incrementing it. Example: a counter at 3 yields index 3 and then holds 4.
            if (counter >= 0 && i + 4 < list.Count && list[i + 1].code == OpCodes.Dup && list[i + 2].code == OpCodes.Ldc_I4_1
                && list[i + 3].code == OpCodes.Add && localIndex(list[i + 4], true) == counter)
            {
                // ReferenceMap[index++]：局部计数器的当前值，随后加一
                counters.TryGetValue(counter, out lastInt);
                counters[counter] = lastInt + 1;
                i += 4;
                continue;
            }
            // The pattern ldloc n, ldc.i4.1, add, stloc n is a standalone increment: the counter
            // advances and no index is taken.
            if (counter >= 0 && i + 3 < list.Count && list[i + 1].code == OpCodes.Ldc_I4_1 && list[i + 2].code == OpCodes.Add
                && localIndex(list[i + 3], true) == counter)
            {
                // objs[index]; index++;：计数器加一
                int now;
                counters.TryGetValue(counter, out now);
                counters[counter] = now + 1;
                i += 3;
                continue;
            }
            // A counter loaded directly before ldelem.ref supplies the index without changing the
            // counter.
            if (counter >= 0 && i + 1 < list.Count && list[i + 1].code == OpCodes.Ldelem_Ref)
            {
                // objs[index]：局部计数器的当前值
                counters.TryGetValue(counter, out lastInt);
                continue;
            }
            if (tryGetInt(ins, out value))
            {
                lastInt = value;
                // A constant stored straight into a local starts that counter, as in int index =
                // 0.
                if (i + 1 < list.Count && localIndex(list[i + 1], true) >= 0) counters[localIndex(list[i + 1], true)] = value;
                continue;
            }
            if (ins.code == OpCodes.Ldfld || ins.code == OpCodes.Ldflda)
            {
                // m_Com_X.InitGeneralObjects(collector.ReferenceMap[i] as ExportUI)：节点以m_Com_X命名，不以ReferenceMap
                var loaded = ins.operand as FieldInfo;
                // Loads of ReferenceCollector's own fields, such as the ReferenceMap array, are
                // ignored so that lastField keeps the field that will own a nested layout.
                if (loaded != null && loaded.DeclaringType == typeof(ReferenceCollector))
                {
                    continue;
                }
                lastField = loaded?.Name;
                continue;
            }
            // Only an array element load with a known index creates an entry.
            if (ins.code != OpCodes.Ldelem_Ref || lastInt < 0)
            {
                continue;
            }
            var e = new Entry { index = lastInt };
            int j = i + 1;
            for (; j < list.Count; j++)
            {
                // Skips nop and cast instructions after the load, keeping the first cast type; the
                // first other instruction decides how the element is used.
                if (list[j].code == OpCodes.Isinst || list[j].code == OpCodes.Castclass)
                {
                    if (e.castType == null) e.castType = list[j].operand as Type;
                }
                else if (list[j].code != OpCodes.Nop)
                {
                    break;
                }
            }
            if (j < list.Count)
            {
                var next = list[j];
                var called = next.operand as MethodBase;
                var field = next.operand as FieldInfo;
                // There are three cases. The element may be passed to a concrete
                // InitGeneralObjects, which gives a nested layout named by the last loaded field.
                // It may be stored into a field, which names the entry. Or it may be stored into a
                // local that reaches InitGeneralObjects within the next twelve instructions.
                if (called != null && called.Name == "InitGeneralObjects" && !called.DeclaringType.IsInterface)
                {
                    e.comType = called.DeclaringType;
                    e.name = lastField;
                }
                else if (field != null && next.code == OpCodes.Stfld)
                {
                    e.name = field.Name;
                }
                else if (localIndex(next, true) >= 0)
                {
                    // ExportUI x = Ref_Objs[i] as ExportUI; m_Com_X = new Com_X(); m_Com_X.InitGeneralObjects(x)：经局部变量交给子布局
                    for (int k = j + 1; k + 1 < list.Count && k < j + 12; k++)
                    {
                        var init = list[k + 1].operand as MethodBase;
                        if (localIndex(list[k], false) == localIndex(next, true) && init != null && init.Name == "InitGeneralObjects" && !init.DeclaringType.IsInterface)
                        {
                            e.comType = init.DeclaringType;
                            // The nested layout is named after the field loaded just before the
                            // local is reloaded, which is the object InitGeneralObjects is called
                            // on.
                            e.name = (list[k - 1].operand as FieldInfo)?.Name;
                            break;
                        }
                    }
                }
            }
            if (string.IsNullOrEmpty(e.name))
            {
                // An unnamed entry falls back to 'obj' plus its index, for example obj7.
                e.name = "obj" + e.index;
            }
            entries.Add(e);
            // Both are reset after each entry so that a constant or field is never reused for the
            // next element.
            lastInt = -1;
            lastField = null;
        }
        return entries;
    }

    private static MethodInfo findInit(Type uiType)
    {
        const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        // Walks up the base classes and takes the first InitGeneralObjects with a single
        // ReferenceCollector-typed parameter, so the GameObject overload is never chosen.
        for (Type t = uiType; t != null; t = t.BaseType)
        {
            foreach (var m in t.GetMethods(flags | BindingFlags.DeclaredOnly))
            {
                if (m.Name != "InitGeneralObjects") continue;
                var ps = m.GetParameters();
                if (ps.Length == 1 && typeof(ReferenceCollector).IsAssignableFrom(ps[0].ParameterType))
                {
                    return m;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// stloc（store为true）或ldloc指令的局部变量序号，不是则为-1
    /// </summary>
    private static int localIndex(Instruction ins, bool store)
    {
        var c = ins.code;
        if (c == (store ? OpCodes.Stloc_0 : OpCodes.Ldloc_0)) return 0;
        if (c == (store ? OpCodes.Stloc_1 : OpCodes.Ldloc_1)) return 1;
        if (c == (store ? OpCodes.Stloc_2 : OpCodes.Ldloc_2)) return 2;
        if (c == (store ? OpCodes.Stloc_3 : OpCodes.Ldloc_3)) return 3;
        // The short and long forms carry the index as the int operand that read stored.
        if (c == (store ? OpCodes.Stloc_S : OpCodes.Ldloc_S) || c == (store ? OpCodes.Stloc : OpCodes.Ldloc)) return (int)ins.operand;
        return -1;
    }

    private static bool tryGetInt(Instruction ins, out int value)
    {
        var c = ins.code;
        // Handles ldc.i4.m1 through ldc.i4.8 and the two operand forms; any other instruction
        // returns false.
        value = -1;
        if (c == OpCodes.Ldc_I4_M1) value = -1;
        else if (c == OpCodes.Ldc_I4_0) value = 0;
        else if (c == OpCodes.Ldc_I4_1) value = 1;
        else if (c == OpCodes.Ldc_I4_2) value = 2;
        else if (c == OpCodes.Ldc_I4_3) value = 3;
        else if (c == OpCodes.Ldc_I4_4) value = 4;
        else if (c == OpCodes.Ldc_I4_5) value = 5;
        else if (c == OpCodes.Ldc_I4_6) value = 6;
        else if (c == OpCodes.Ldc_I4_7) value = 7;
        else if (c == OpCodes.Ldc_I4_8) value = 8;
        else if (c == OpCodes.Ldc_I4_S || c == OpCodes.Ldc_I4) value = Convert.ToInt32(ins.operand);
        else return false;
        return true;
    }

    private struct Instruction
    {
        public OpCode code;
        public object operand;
    }

    private static List<Instruction> read(MethodBase method)
    {
        var result = new List<Instruction>();
        // Methods without a body, such as abstract or extern ones, yield an empty list.
        var body = method.GetMethodBody();
        if (body == null)
        {
            return result;
        }
        if (opCodes == null)
        {
            opCodes = new Dictionary<short, OpCode>();
            foreach (var f in typeof(OpCodes).GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                var op = (OpCode)f.GetValue(null);
                opCodes[op.Value] = op;
            }
        }
        byte[] il = body.GetILAsByteArray();
        Module module = method.Module;
        Type[] typeArgs = method.DeclaringType != null && method.DeclaringType.IsGenericType ? method.DeclaringType.GetGenericArguments() : null;
        Type[] methodArgs = method.IsGenericMethod ? method.GetGenericArguments() : null;
        int pos = 0;
        while (pos < il.Length)
        {
            // An opcode is one byte, or two bytes when the first is the 0xFE prefix; the combined
            // value matches OpCode.Value.
            short value = il[pos++];
            if (value == 0xFE)
            {
                value = (short)(0xFE00 | il[pos++]);
            }
            OpCode code;
            // An unknown opcode ends decoding, and the instructions read so far are returned.
            if (!opCodes.TryGetValue(value, out code))
            {
                break;
            }
            var ins = new Instruction { code = code };
            // Each case advances pos by its operand size. Branch targets, 8-byte constants,
            // signatures and 4-byte floats are skipped without keeping a value. Local indices,
            // integer constants, strings and metadata tokens are kept as operands.
            switch (code.OperandType)
            {
                case OperandType.InlineNone:
                    break;
                case OperandType.ShortInlineBrTarget:
                    pos += 1;
                    break;
                case OperandType.ShortInlineVar:
                    ins.operand = (int)il[pos];
                    pos += 1;
                    break;
                case OperandType.ShortInlineI:
                    ins.operand = (int)(sbyte)il[pos];
                    pos += 1;
                    break;
                case OperandType.InlineVar:
                    ins.operand = (int)BitConverter.ToUInt16(il, pos);
                    pos += 2;
                    break;
                case OperandType.InlineI:
                    ins.operand = BitConverter.ToInt32(il, pos);
                    pos += 4;
                    break;
                case OperandType.InlineI8:
                case OperandType.InlineR:
                    pos += 8;
                    break;
                case OperandType.ShortInlineR:
                case OperandType.InlineBrTarget:
                case OperandType.InlineSig:
                    pos += 4;
                    break;
                case OperandType.InlineString:
                    ins.operand = module.ResolveString(BitConverter.ToInt32(il, pos));
                    pos += 4;
                    break;
                case OperandType.InlineSwitch:
                    int n = BitConverter.ToInt32(il, pos);
                    // A switch carries a 4-byte count followed by that many 4-byte targets; for
                    // example, n = 3 advances 16 bytes.
                    pos += 4 + 4 * n;
                    break;
                case OperandType.InlineType:
                case OperandType.InlineField:
                case OperandType.InlineMethod:
                case OperandType.InlineTok:
                    int token = BitConverter.ToInt32(il, pos);
                    pos += 4;
                    try
                    {
                        // Tokens are resolved with the declaring type's and the method's generic
                        // arguments; if resolution fails, the operand is left null and decoding
                        // continues.
                        ins.operand = module.ResolveMember(token, typeArgs, methodArgs);
                    }
                    catch (Exception)
                    {
                        ins.operand = null;
                    }
                    break;
                default:
                    pos += 4;
                    break;
            }
            result.Add(ins);
        }
        return result;
    }
}
