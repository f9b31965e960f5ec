using System;
using UnityEngine;

namespace HighlightPlus {

    /// <summary>
    /// AlwaysOnTop and OnlyWhenOccluded each depend on other settings, as their own notes state;
    /// check those before switching modes.
    /// </summary>
    public enum Visibility {
        /// <summary>
        /// Objects are visible only if they are within the camera view and not occluded
        /// </summary>
        Normal,

        ///<summary>Regular rendering pipeline: object will always appear on top of other objects. Will disable ZTest.. Only available when seeThroughMode is set to AlwaysWhenOccluded.</summary>
        AlwaysOnTop,

        ///<summary>Object will be only visible if it's currently being occluded. Only available in visibility is Normal.</summary>
        OnlyWhenOccluded
    }

    public enum QualityLevel {
        ///<summary>Fastest rendering, good for older devices and mobile.</summary>
        Fastest,

        ///<summary>Sharp and nice looking effect, but with a performance impact. The higher the "GPU tier" of the device, the lowest the performance impact.</summary>
        High,

        ///<summary>The best you can get. Quite expensive.</summary>
        Highest
    }

    /// <summary>
    /// The two Layer options select renderers by layer match, so they can pick up objects outside
    /// the target's own hierarchy.
    /// </summary>
    public enum TargetOptions {
        /// <summary>Processes only target object and its children</summary>
        Children,

        /// <summary>Processes only target object without children</summary>
        OnlyThisObject,

        /// <summary>Processes everything from root object to children</summary>
        RootToChildren,

        /// <summary>All renderers in the scene with same layer as target object</summary>
        LayerInScene,

        /// <summary>All renderers with same layer as target object and its children</summary>
        LayerInChildren
    }

    /// <summary>
    /// AlwaysWhenOccluded draws every frame while occluded, not just while highlighted, which is
    /// why it costs more.
    /// </summary>
    public enum SeeThroughMode {
        ///<summary>Object is highlighted when behind scenery depending on transparency settings below.</summary>
        WhenHighlighted,

        ///<summary>Object is always drawing the seeThrough effect when behind scenery. Very nice but costy effect.</summary>
        AlwaysWhenOccluded,

        ///<summary>No seeThrough effect, object is hidden behind scenery.</summary>
        Never
    }

    /// <summary>
    /// Additive only brightens what is behind the glow; AlphaBlend can also cover it.
    /// </summary>
    public enum GlowBlendMode { Additive, AlphaBlend }

    public enum DetectionMethod {
        Stencil,
        CapsuleCast
    }

    /// <summary>
    /// MousePosition casts from the pointer; CameraDirection casts straight ahead from the camera.
    /// </summary>
    public enum RayCastSource {
        MousePosition,
        CameraDirection
    }

    /// <summary>
    /// The first mode needs a collider on this object; the second raycasts against it and its
    /// children.
    /// </summary>
    public enum TriggerMode {
        ColliderEventsOnlyOnThisObject,
        RaycastOnThisObjectAndChildren
    }
}
