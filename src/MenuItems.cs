/*
 * Empty class with no members, state or behaviour.
 */
using UnityEngine;

public class MenuItems  {

}
