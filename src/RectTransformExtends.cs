using UnityEngine;

/// <summary>
/// Shortcuts for a component's RectTransform and its size and place.
/// </summary>
public static class RectTransformExtends
{
    public static RectTransform rectTransform(this Component component)
    {
        // Null when the component's transform is not a RectTransform.
        return component.transform as RectTransform;
    }

    public static void SetSize(this RectTransform rect, float width, float height)
    {
        // sizeDelta equals the visible size only when the anchors coincide.
        rect.sizeDelta = new Vector2(width, height);
    }

    public static void SetWidth(this RectTransform rect, float width)
    {
        rect.sizeDelta = new Vector2(width, rect.sizeDelta.y);
    }

    public static void SetAnchorPositionX(this RectTransform rect, float x)
    {
        rect.anchoredPosition = new Vector2(x, rect.anchoredPosition.y);
    }

    public static void AddAnchorPositionY(this RectTransform rect, float y)
    {
        rect.anchoredPosition = new Vector2(rect.anchoredPosition.x, rect.anchoredPosition.y + y);
    }

    /// <summary>
    /// Removes every child.
    /// </summary>
    public static void Clear(this Transform transform)
    {
        // Unity's Destroy takes effect at the end of the frame, so every child is visited, and
        // children still count until then.
        foreach (Transform child in transform)
        {
            Object.Destroy(child.gameObject);
        }
    }

    public static void SetPositionY(this Transform transform, float y)
    {
        // position is in world space; SetLocalPositionY works in the parent's space.
        Vector3 p = transform.position;
        transform.position = new Vector3(p.x, y, p.z);
    }

    public static void SetLocalPositionY(this Transform transform, float y)
    {
        Vector3 p = transform.localPosition;
        transform.localPosition = new Vector3(p.x, y, p.z);
    }
}
