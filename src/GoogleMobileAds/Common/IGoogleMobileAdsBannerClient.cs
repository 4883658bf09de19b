using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common {
  /// <summary>
  /// This interface provides the methods used to create, load, and manage a banner view.
  /// </summary>
  internal interface IGoogleMobileAdsBannerClient {
    /// <summary>
    /// Creates a banner view.
    /// </summary>
    void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

    /// <summary>
    /// Loads a banner ad.
    /// </summary>
    void LoadAd(AdRequest request);

    /// <summary>
    /// Shows the banner view on the screen.
    /// </summary>
    void ShowBannerView();

    /// <summary>
    /// Hides the banner view off the screen.
    /// </summary>
    void HideBannerView();

    /// <summary>
    /// Destroys the banner view.
    /// </summary>
    void DestroyBannerView();
  }
}
