/*
 * Lets the user drag a copy of a prefab out of this element and drop it on the nearest
 * FollowObjTarget in range. It answers mouse messages and EventSystem drag events. For EventSystem
 * drags, the copy appears only after the pointer has moved dragThreshold in the direction set by
 * dragOrient. Down instantiates the copy under the main canvas and marks its tag as processing in
 * FollowObjVo. Drag keeps the copy under the pointer. Up clears the mark and either hands the copy
 * to the target or destroys it. Drag events that do not start a copy drag are passed on to handler
 * components on objNotBlock.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class FollowObjDrag :MonoBehaviour
    ,IBeginDragHandler
    ,IDragHandler
    ,IEndDragHandler
{
    [SerializeField]
    private FollowObjRes newObjResources;
    private FollowObjRes newObj;
    private Vector3 _vec3TargetScreenSpace;
    private Vector3 _vec3TargetWorldSpace;
    private Transform _trans;
    private Vector3 _vec3MouseScreenSpace;
    private Vector3 _vec3Offset;
    public GameObject objNotBlock;

    private Camera m_camera
    {
        get
        {
            if (UIController.instance == null)
            {
                return null;
            }
            return UIController.instance.cameraUI;
        }
    }
    private Canvas m_canvas
    {
        get
        {
            if (UIController.instance == null)
            {
                return null;
            }
            return UIController.instance.canvasMain;
        }
    }
    // Use this for initialization
    void Awake()
    {
    }

    void Start()
    {

    }

    /// <summary>
    /// Calls action on every component of type T found on objNotBlock; nothing happens when it is
    /// unset.
    /// </summary>
    private void OnPassingEvent<T>(System.Action<T> action)
    {
        if (objNotBlock != null)
        {
            var ft = objNotBlock.GetComponents<T>();
            foreach (var f in ft)
            {
                action(f);
            }
        }
    }
    void OnMouseDown()
    {
        //目标点.
        Down();
    }
    void OnMouseDrag()
    {
        Drag();
    }
    void OnMouseUp()
    {
        //目标点.
        Up();
    }
    //拖动的阈值
    public float dragThreshold;
    private bool isDragging;
    public void OnBeginDrag(PointerEventData eventData)
    {

        downMousePos = eventData.position;
        // Begin events are always passed on, since a drag is not decided yet.
        OnPassingEvent((IBeginDragHandler h)=> { h.OnBeginDrag(eventData); });
    }
    public bool dragEnable = true;
    public Vector3 dragOffset = Vector3.zero;
    public MoveDirection dragOrient = MoveDirection.None;
    /// <summary>
    /// The (9999,9999) value marks that no drag has begun; OnDrag ignores events until OnBeginDrag
    /// records a real position.
    /// </summary>
    Vector3 downMousePos = new Vector3(9999, 9999, 0);
    public void OnDrag(PointerEventData eventData)
    {
        if (downMousePos.Equals(new Vector3(9999, 9999, 0)))
        {
            return;
        }

        if (!isDragging)//拖动判定
        {
            // Direction checks use signed distance. For dragOrient Right, dragThreshold 20 and a
            // press at x 100, reaching x 125 starts the drag; moving left never does. None uses
            // plain distance in any direction.
            switch (dragOrient)
            {
                case MoveDirection.None:
                    if (Vector3.Distance(downMousePos, eventData.position) >= dragThreshold)
                    {
                        isDragging = true;
                        Down();
                    }
                    break;
                case MoveDirection.Right:
                    if (eventData.position.x - downMousePos.x >= dragThreshold)
                    {
                        isDragging = true;
                        Down();
                    }
                    break;
                case MoveDirection.Left:
                    if (downMousePos.x - eventData.position.x >= dragThreshold)
                    {
                        isDragging = true;
                        Down();
                    }
                    break;
                case MoveDirection.Up:
                    if (eventData.position.y - downMousePos.y >= dragThreshold)
                    {
                        isDragging = true;
                        Down();
                    }
                    break;
                case MoveDirection.Down:
                    if (downMousePos.y - eventData.position.y >= dragThreshold)
                    {
                        isDragging = true;
                        Down();
                    }
                    break;
            }
        }
        else
        {
            Drag();
        }
        // Passed on only while no copy drag is running. The event that crosses the threshold is
        // already kept back.
        if(!isDragging)
        {
            OnPassingEvent((IDragHandler h) => { h.OnDrag(eventData); });
        }
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        // Resets the sentinel and the flag for the next gesture; end events are always passed on.
        downMousePos = new Vector3(9999, 9999, 0);
        isDragging = false;
        Up();
        OnPassingEvent((IEndDragHandler h) => { h.OnEndDrag(eventData); });
    }
    private void Down()
    {
        // With no prefab or dragging disabled, no copy is made, and Drag and Up then find newObj
        // null.
        if (newObjResources == null || !dragEnable)
        {
            return;
        }
        //当前摄像机.
        newObj = Instantiate<FollowObjRes>(newObjResources);
        // Passing false keeps the prefab's local layout under the canvas.
        newObj.transform.SetParent(m_canvas.transform,false);
        FollowObjVo.SetProcessing(newObj.tag, true);
        //目标 Transform.
        _trans = newObj.transform;

        //目标在世界视口坐标系下的坐标点转换成屏幕坐标点（返回的是一个屏幕坐标点pos）.
        //WorldToScreenPoint（）世界到屏幕.（针对摄像机转换的）.
        //camera:世界空间.
        _vec3TargetScreenSpace = m_camera.WorldToScreenPoint(_trans.position);
        //屏幕坐标点转换成世界坐标点（返回鼠标在场景中的世界坐标），因为未知z轴的值，所以用screenPova.z添加赋值.
        //new Vector3（鼠标位置.x,鼠标位置.y，屏幕目标.z）.
        _vec3MouseScreenSpace = new Vector3(Input.mousePosition.x,
          Input.mousePosition.y,
          _vec3TargetScreenSpace.z);
        // Places the copy under the pointer at once, before the first move.
        Drag();
        // Registers this source and its copy with FollowObjVo.
        FollowObjVo.NewResource(this, newObj);
    }
    void Drag()
    {
        if (newObj != null)
        {
            // Once the tag's processing mark is cleared, the copy stops following the pointer.
            if (!FollowObjVo.IsProcessing(newObj.tag))
            {
                return;
            }
            //更新鼠标转换成屏幕坐标的z缓冲区（DX中的头灯坐标）.
            _vec3MouseScreenSpace = new Vector3(Input.mousePosition.x,
            Input.mousePosition.y,
            _vec3TargetScreenSpace.z);
            //将鼠标【屏幕点】转换成【世界视口坐标系坐标点】.
            //ScreenToWorldPoint 要求的是屏幕坐标点(不一定屏幕左下角为原点).
            _vec3TargetWorldSpace = m_camera.ScreenToWorldPoint(_vec3MouseScreenSpace + dragOffset);

            //更新渲染点到鼠标所在的世界转换的坐标点.
            newObj.transform.position = _vec3TargetWorldSpace;
        }
    }
    void Up()
    {
        // With no target list, Up goes straight to destroying the copy.
        if (newObj != null && FollowObjTarget.listTarget != null)
        {
            if(!FollowObjVo.IsProcessing(newObj.tag))
            {
                return;
            }
            FollowObjVo.SetProcessing(newObj.tag,false);

            List<FollowObjTarget> temT = new List<FollowObjTarget>();
            for (int i = 0; i < FollowObjTarget.listTarget.Count; i++)
            {
                if (FollowObjTarget.listTarget[i].isInRange(newObj))
                {
                    temT.Add(FollowObjTarget.listTarget[i]);
                }
            }
            if (temT.Count > 0)
            {
                FollowObjTarget temFo = null;
                // Picks the in-range target with the smallest dist; on a tie the earlier one in
                // listTarget wins.
                for (int i = 0; i < temT.Count; i++)
                {
                    if (temFo == null)
                    {
                        temFo = temT[i];
                        continue;
                    }
                    if (temT[i].dist < temFo.dist)
                    {
                        temFo = temT[i];
                    }
                }
                FollowObjRes temR = newObj.GetComponent<FollowObjRes>();
                temR.fromDrag = this;
                temFo.SetCurrentRes(temR);
                // Clearing newObj hands the copy over to the target, so the destroy below skips
                // it.
                newObj = null;
            }
        }

        // Unity's object truth test, so a copy already destroyed elsewhere also counts as absent.
        if (newObj)
        {
            Destroy(newObj.gameObject);
            newObj =null;
        }
    }
}
