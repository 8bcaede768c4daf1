/*
 * Holds the current weather time and sky color, and copies the color to the global shader property
 * WeatherColor while weather is on. When weather is closed, SkyColor reads white, so closing
 * pushes white and opening pushes the stored color. Each open, each close and each state change
 * made while open dispatches OnWeatherChange.
 */
using Hotfix.Core;
using UnityEngine;

public class WeatherSystem : Manager<WeatherSystem>
{
    private const string WeatherColorPropertyName = "WeatherColor";
    private int WeatherColorPropertyId;
    public MEvent OnWeatherChange { get; private set; }
    public bool IsOpen { get; private set; }
    public uint CurWeatherMinutes { get; private set; }

    private Color _skyColor = Color.white;
    public Color SkyColor => IsOpen ? _skyColor : Color.white;

    protected override void OnInit()
    {
        base.OnInit();
        OnWeatherChange = MEvent.Create();
        WeatherColorPropertyId = Shader.PropertyToID(WeatherColorPropertyName);
        Shader.SetGlobalColor(WeatherColorPropertyId, _skyColor);
    }

    /// <summary>
    /// Values are stored even while closed, but the shader and listeners are updated only while
    /// open. A later OpenWeather applies the stored color.
    /// </summary>
    public void SetWeatherState(uint weatherTime, Color skyColor)
    {
        CurWeatherMinutes = weatherTime;
        _skyColor = skyColor;
        if (IsOpen)
        {
            Shader.SetGlobalColor(WeatherColorPropertyId, _skyColor);
            OnWeatherChange.Dispatch();
        }
    }

    public void OpenWeather()
    {
        // Repeated opens are ignored, so listeners are not notified twice.
        if (IsOpen)
            return;
        IsOpen = true;
        Shader.SetGlobalColor(WeatherColorPropertyId, SkyColor);
        OnWeatherChange.Dispatch();
    }

    public void CloseWeather()
    {
        if (!IsOpen)
            return;
        Debug.Log("--关闭天气系统");
        IsOpen = false;
        Shader.SetGlobalColor(WeatherColorPropertyId, SkyColor);
        OnWeatherChange.Dispatch();
    }

    protected override void OnDisConnect()
    {

    }
    protected override void OnDestroy()
    {
        OnWeatherChange.Destroy();
        OnWeatherChange = null;
    }
}
