/*
 * Screen edge where a banner is placed, stored as 0 or 1.
 */
using UnityEngine;

namespace GoogleMobileAds.Api {
  public enum AdPosition {
    Top = 0,
    Bottom = 1,
  };
}
