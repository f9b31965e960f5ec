/*
 * Flags enum: Reflective and Refractive are separate bits that can combine (1 | 2 = 3), and Simple
 * (0) means neither is set.
 */
using System;
using UnityEngine;
namespace LPWAsset {
    [Flags]
    public enum WaterMode {
        Simple = 0,
        Reflective = 1,
        Refractive = 2,
    }
}
