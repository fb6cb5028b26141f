/*
 * Each colour is a static readonly UnityEngine Color, fixed when the class is first used, with
 * red, green and blue channels from 0 to 1.
 */
using UnityEngine;

/// <summary>
/// The game's own colours: the item rarities, empty frames and the light tints of some features.
/// </summary>
public static class MyColors
{
    /// <summary>
    /// The three-argument Color constructor sets alpha to 1, so every rarity colour is fully
    /// opaque.
    /// </summary>
    public static readonly Color crappy = new Color(0.55f, 0.45f, 0.35f);
    public static readonly Color common = new Color(0.85f, 0.85f, 0.85f);
    public static readonly Color uncommon = new Color(0.3f, 0.85f, 0.3f);
    public static readonly Color rare = new Color(0.25f, 0.5f, 1f);
    public static readonly Color epic = new Color(0.65f, 0.3f, 0.9f);
    public static readonly Color legendary = new Color(1f, 0.6f, 0.1f);
    public static readonly Color mythic = new Color(0.9f, 0.2f, 0.3f);
    public static readonly Color divine = new Color(1f, 0.95f, 0.55f);
    public static readonly Color awesome = new Color(0.2f, 0.95f, 0.95f);
    public static readonly Color uber = new Color(1f, 0.4f, 0.8f);
    /// <summary>
    /// The only colour with an alpha below 1 (0.5), so an empty frame shows half-transparent.
    /// </summary>
    public static readonly Color empty = new Color(0.3f, 0.3f, 0.3f, 0.5f);
    /// <summary>
    /// Every channel of these tints is 0.6 or above, which keeps them pale.
    /// </summary>
    public static readonly Color artifactLight = new Color(0.8f, 0.7f, 1f);
    public static readonly Color fortressLight = new Color(0.9f, 0.8f, 0.6f);
    public static readonly Color relicsLight = new Color(0.7f, 0.95f, 0.8f);
}
