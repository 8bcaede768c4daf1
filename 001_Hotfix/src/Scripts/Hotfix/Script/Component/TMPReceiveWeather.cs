/*
 * Keeps a TMP text's WeatherColor equal to WeatherSystem's sky color. The color is set in Awake
 * and refreshed on every weather change event; OnDestroy destroys the subscription and resets the
 * color to white.
 */
using Hotfix.Core;
using TMPro;
using UnityEngine;

[RequireComponent(typeof(TMP_Text))]
public class TMPReceiveWeather : MonoBehaviour
{
    private TMP_Text txt;

    private MEventHandle weatherChangeHandle;

    public void Awake()
    {
        txt = gameObject.GetComponent<TMP_Text>();
        txt.WeatherColor = Manager<WeatherSystem>.Instance.SkyColor;
        weatherChangeHandle = Manager<WeatherSystem>.Instance.OnWeatherChange.Add(onWeatherChange);
    }

    private void onWeatherChange()
    {
        txt.WeatherColor = Manager<WeatherSystem>.Instance.SkyColor;
    }

    private void OnDestroy()
    {
        weatherChangeHandle.Destroy();
        weatherChangeHandle = null;

        txt.WeatherColor = Color.white;
        txt = null;
    }
}
