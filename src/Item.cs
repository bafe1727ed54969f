/*
 * Tags a GameObject with a name and category, stored by MyModItems under that name.
 */
using UnityEngine;
using DordaTia;

public class Item : MonoBehaviour
{
    public string name;
    public kind Kind;
    public enum kind
    {
        Weapon,
        Cloth,
        Skill,
        Unit,
        Projectile,
        Other
    }
}
