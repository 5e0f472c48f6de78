// Stand-in for the Chartboost ads SDK (ChartboostSDK.Chartboost; its enums are the client's
// ChartboostSDK/ChartboostCommon.cs): not the real SDK. The component shows no ads.
using UnityEngine;

namespace ChartboostSDK
{
    public class Chartboost : MonoBehaviour
    {
    }
}
