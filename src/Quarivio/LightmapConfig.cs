using UnityEngine;

namespace Quarivio
{
/// <summary>
/// Stores the data associated with lightmap.
/// </summary>
[System.Serializable]
public class LightmapConfig
{
    //Name to be accessed by it
    public string name;

    //Skybox to be used while this lightmap is active
    public Material skybox;

    //Farlightmaps arrays
    public Texture2D[] farLightmaps;

    //Nearlightmaps arrays
    public Texture2D[] nearLightmaps;

    //Reference to the light sources that has changed and need to be turned on
    public Light[] lightsToPowerOn;

    //Reference to the light sources that has changed and need to be turned off
    public Light[] lightsToPowerOff;

    //Reference to the light probes data that will be updated
    public SH2[] probesCoeff;

    public ReflectionProbe[] reflectionProbes;

    public Cubemap[] reflectionProbesBakedTextures;

    //Renderers to turn off
    public Renderer[] objectsToDisable;

    //Renderers to turn on
    public Renderer[] objectsToEnable;

    public LightmapCoordinates[] lightmapCoords;

    /// <summary>
    /// Creates an empty configuration.
    /// </summary>
    public LightmapConfig()
    {
        // Arrays start empty rather than null so Duplicate can copy them directly.
        name = string.Empty;

        farLightmaps = new Texture2D[0];
        nearLightmaps = new Texture2D[0];
        lightsToPowerOn = new Light[0];
        lightsToPowerOff = new Light[0];
        probesCoeff = new SH2[0];
        reflectionProbes = new ReflectionProbe[0];
        reflectionProbesBakedTextures = new Cubemap[0];
        objectsToDisable = new Renderer[0];
        objectsToEnable = new Renderer[0];
        lightmapCoords = new LightmapCoordinates[0];
    }

    /// <summary>
    /// Creates a copy of this configuration with its own arrays.
    /// </summary>
    /// <returns>Returns a copy of the actual instance.</returns>
    public LightmapConfig Duplicate()
    {
        LightmapConfig copy = new LightmapConfig();

        // For example, "Night" becomes "Night_copy".
        copy.name = name + "_copy";
        copy.skybox = skybox;
        // Each copy gets new arrays holding the same textures, lights and renderers, so resizing
        // one configuration's arrays leaves the other alone. Every source array must be non-null.
        copy.farLightmaps = new System.Collections.Generic.List<Texture2D>(farLightmaps).ToArray();
        copy.nearLightmaps = new System.Collections.Generic.List<Texture2D>(nearLightmaps).ToArray();
        copy.lightsToPowerOn = new System.Collections.Generic.List<Light>(lightsToPowerOn).ToArray();
        copy.lightsToPowerOff = new System.Collections.Generic.List<Light>(lightsToPowerOff).ToArray();
        copy.objectsToEnable = new System.Collections.Generic.List<Renderer>(objectsToEnable).ToArray();
        copy.objectsToDisable = new System.Collections.Generic.List<Renderer>(objectsToDisable).ToArray();
        copy.reflectionProbes = new System.Collections.Generic.List<ReflectionProbe>(reflectionProbes).ToArray();
        copy.reflectionProbesBakedTextures = new System.Collections.Generic.List<Cubemap>(reflectionProbesBakedTextures).ToArray();
        copy.lightmapCoords = new System.Collections.Generic.List<LightmapCoordinates>(lightmapCoords).ToArray();

        // Each coefficient set goes through SH2.Duplicate rather than sharing the array.
        copy.probesCoeff = new SH2[probesCoeff.Length];
        for (int i = 0; i < probesCoeff.Length; i++)
        {
            copy.probesCoeff[i] = probesCoeff[i].Duplicate();
        }

        return copy;
    }
}

[System.Serializable]
public class LightmapCoordinates
{
    public Renderer renderer;
    public int index;
    public Vector4 UVs;

    /// <summary>
    /// Defaults: no renderer, index 0, zero UVs.
    /// </summary>
    public LightmapCoordinates()
    {
        index = 0;
        renderer = null;
        UVs = new Vector4();
    }

}
}
