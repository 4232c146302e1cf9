/*
 * Settings enums for bloom and lens flares: tweak level, HDR use, screen blend and flare style,
 * each numbered explicitly from 0.
 */
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
    public enum TweakMode34
    {
        Basic = 0,
        Complex = 1,
    }

    public enum HDRBloomMode
    {
        Auto = 0,
        On = 1,
        Off = 2,
    }

    public enum BloomScreenBlendMode
    {
        Screen = 0,
        Add = 1,
    }

    public enum LensflareStyle34
    {
        Ghosting = 0,
        Anamorphic = 1,
        Combined = 2,
    }
}
