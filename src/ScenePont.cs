/*
 * Holds horizontal edges, width and height of a scene area.
 */
using Battle.Enum;

public class ScenePont
{
    public float leftX = 0;
    public float rightX = 0;
    public float width = 0;
    public float hight = 15f;
}
