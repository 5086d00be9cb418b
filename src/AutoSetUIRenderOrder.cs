using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using Renderer = UnityEngine.Renderer;
#if UNITY_5_5_OR_NEWER
using UnityEngine.Rendering;
#endif

#if UNITY_EDITOR
using UnityEditor;
#endif


[ExecuteInEditMode]
public class AutoSetUIRenderOrder : MonoBehaviour
{
    public string sortingLayerName = "Default";
    public bool overrideSorting = false;
    public int sortingOrder = 0;
    public int incrementSortingOrder = 0;

    [SerializeField, HideInInspector]
    private int realSortingOrder = -1;
    private int realSortingLayerID = -1;
    private string realSortingLayerName = string.Empty;

    public int sortingLayerID;
    public Canvas thisCanvas;
    public Canvas parentCanvas;
    public AutoSetUIRenderOrder parentAutoSetOrder;

    private bool isFirstUpdate = true;
    private bool childChange = true;
    private bool parentChange = true;


    public int SortingOrder
    {
        get { return sortingOrder + incrementSortingOrder; }
    }

    private void OnEnable()
    {
        isFirstUpdate = true;
    }

    // Use this for initialization
    void Start()
    {
        UpdateSetting();
    }

    private void Update()
    {
        if (isFirstUpdate || parentChange)
        {
            UpdateSetting();
        }
        else
        {
            UpdateRootParent();
            bool updated = false;
            if (parentAutoSetOrder != null && parentAutoSetOrder.enabled)
            {
                if (realSortingLayerID != parentAutoSetOrder.sortingLayerID
                    || realSortingLayerName != parentAutoSetOrder.sortingLayerName
                    || realSortingOrder != parentAutoSetOrder.sortingOrder)
                {
                    UpdateSetting();
                    updated = true;
                }
            }
            if (!updated && parentCanvas != null && parentCanvas.enabled)
            {
                if (realSortingLayerID != parentCanvas.sortingLayerID
                    || realSortingLayerName != parentCanvas.sortingLayerName
                    || realSortingOrder != parentCanvas.sortingOrder)
                {
                    UpdateSetting();
                }
            }
        }

        if (thisCanvas != null)
        {
            thisCanvas.overrideSorting = true;
            thisCanvas.sortingOrder = this.SortingOrder;
            thisCanvas.sortingLayerName = sortingLayerName;
            thisCanvas.sortingLayerID = SortingLayer.NameToID(realSortingLayerName);
        }

        if (isFirstUpdate || childChange
            || realSortingLayerID != sortingLayerID
            || realSortingLayerName != sortingLayerName
            || realSortingOrder != SortingOrder)
        {
            realSortingLayerName = sortingLayerName;
            realSortingOrder = this.SortingOrder;
            realSortingLayerID = SortingLayer.NameToID(realSortingLayerName);

            List<Renderer> renderers = new List<Renderer>();

            var selfRenderer = this.transform.GetComponent<Renderer>();
            if (selfRenderer)
            {
                renderers.Add(selfRenderer);
            }

            foreach (Transform childTransform in transform)
            {
                IterationSet(childTransform, renderers);
            }

            for (int i = 0; i < renderers.Count; i++)
            {
                renderers[i].sortingLayerID = realSortingLayerID;
                renderers[i].sortingLayerName = realSortingLayerName;
                renderers[i].sortingOrder = realSortingOrder;
            }
        }

        if (parentChange)
        {
            parentChange = false;
        }

        if (childChange)
        {
            childChange = false;
        }

        if (isFirstUpdate)
        {
            isFirstUpdate = false;
        }
    }

    protected void OnTransformChildrenChanged()
    {
        childChange = true;
    }

    protected void OnTransformParentChanged()
    {
        parentChange = true;
    }


    void IterationSet(Transform tr, List<Renderer> renderers)
    {
        if (tr.GetComponent<AutoSetUIRenderOrder>())
        {
            return;
        }
        var renderer = tr.GetComponent<Renderer>();
        if (renderer)
        {
            renderers.Add(renderer);
        }

        foreach (Transform childTransform in tr)
        {
            IterationSet(childTransform, renderers);
        }
    }

    public void UpdateSetting()
    {
        UpdateRootParent();
        if (overrideSorting)
        {
            parentCanvas = null;
            parentAutoSetOrder = null;
        }
        else if (parentAutoSetOrder != null)
        {
            this.sortingOrder = parentAutoSetOrder.SortingOrder;
            this.sortingLayerName = parentAutoSetOrder.sortingLayerName;
            this.sortingLayerID = SortingLayer.NameToID(parentAutoSetOrder.sortingLayerName);
        }
        else if (parentCanvas != null)
        {
            this.sortingOrder = parentCanvas.sortingOrder;
            this.sortingLayerName = parentCanvas.sortingLayerName;
            this.sortingLayerID = SortingLayer.NameToID(parentCanvas.sortingLayerName);
        }
        else
        {
            this.sortingOrder = 0;
            this.sortingLayerID = 0;
            this.sortingLayerName = "Default";
            parentCanvas = null;
        }
    }

    public void UpdateRootParent()
    {
        if (overrideSorting)
        {
            thisCanvas = transform.GetComponent<Canvas>();
            parentCanvas = null;
            parentAutoSetOrder = null;
        }
        else
        {
            Transform parent = transform;

            thisCanvas = parent.GetComponent<Canvas>();
            while (parent)
            {
                parentAutoSetOrder = parent.GetComponent<AutoSetUIRenderOrder>();
                if (parentAutoSetOrder && parentAutoSetOrder.enabled && parentAutoSetOrder != this)
                {
                    break;
                }
                else
                {
                    this.parentCanvas = null;
                }

                parentCanvas = parent.GetComponent<Canvas>();

                if (parentCanvas && parentCanvas.enabled && thisCanvas != parentCanvas)
                {
                    break;
                }
                else
                {
                    this.parentCanvas = null;
                }

                parent = parent.parent;
            }
        }
    }
}
