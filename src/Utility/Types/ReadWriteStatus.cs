namespace Utility.Types
{
    /// <summary>
    /// What a queued device action does: Setting reads the device into the script's tables,
    /// WritingSet writes values to the device.
    /// </summary>
    public enum ReadWriteStatus
    {
        Setting,
        WritingSet
    }
}
