/*
 * Declares a MonoBehaviour with no fields or methods of its own.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;
using UnityEngine.Advertisements;

public class VideoAdsManager : MonoBehaviour
{
}
