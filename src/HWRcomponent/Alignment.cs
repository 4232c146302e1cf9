/*
 * None plus six placements: four corners, top middle and bottom middle.
 */
using UnityEngine;

namespace HWRcomponent
{
    public enum Alignment
    {
        None, LeftTop, RightTop, LeftBot, RightBot, MiddleTop, MiddleBot
    }
}
