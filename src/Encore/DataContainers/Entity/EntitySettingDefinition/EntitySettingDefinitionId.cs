namespace Encore.DataContainers.Entity.EntitySettingDefinition
{
    /// <summary>
    /// The entity settings that this edition answers.
    /// </summary>
    public enum EntitySettingDefinitionId
    {
        MinimumHoursDailyUsage,
        PressureFractionUnitsOfMeasure,
        OpenValveDurationDefaultValue,
        PauseRecordingDurationDefaultValue,
        MaskStateDefaultValue,
        DisplayMaskSeal,
        UnitOfMeasureCMH2O,
        DisplayCmH2848HBreathTrendGraphOnStartNewFile,
        Leaks,
        RedLeakThreshold,
        StartOfDayHour,
        DisplayHistogram,
        UnitOfTemperature
    }

    /// <summary>
    /// Describes one entity setting.
    /// </summary>
    public class SettingDefinition
    {
        public EntitySettingDefinitionId Id { get; set; }
    }
}
