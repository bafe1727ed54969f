/*
 * On start, sets the root unit's immunityForSeconds to 9999999; nothing here lowers it again.
 */
using Landfall.TABS;
using UnityEngine;
namespace DordaTia
{
    public class 嗦血 : MonoBehaviour
    {
        private Unit unit;
        private void Start()
        {
            unit = transform.root.GetComponent<Unit>();
            unit.data.immunityForSeconds = 9999999;
        }
    }
}
