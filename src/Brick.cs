/*
 * Node of a doubly linked brick chain holding type, scene object, position and name; the
 * constructor leaves Next, Perviouse and Current null.
 */
using UnityEngine;

public class Brick
{
    public Brick Current { get; set; }
    public BrickType Type { get; set; }

    public Brick Next { get; set; }
    public Brick Perviouse { get; set; }
    public Vector3 Pos { get; set; }

    public string Name { get; set; }

    public GameObject ObjectRef { get; set; }

    public Brick(BrickType type, GameObject gameObject, Vector3 pos, string name)
    {
        Type = type;
        ObjectRef = gameObject;
        Pos = pos;
        Name = name;
    }

}
