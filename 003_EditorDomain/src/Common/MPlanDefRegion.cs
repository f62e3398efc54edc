/*
 * Holds a plan's default region for a bound row. PlanName, AreaCode and AreaName raise
 * PropertyChanged with their own name on every set, even when the value is unchanged. PlanUUID,
 * AllareaCodes and IsCorrectRegion raise nothing.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace Editor.Domain.Common
{
    /// <summary>A plan's default search region (a row of DefaultRegion); raises changes so the row refreshes.</summary>
    public class MPlanDefRegion : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        private string planName, areaName;
        private int areaCode;

        public long PlanUUID { get; set; }
        public List<int> AllareaCodes { get; set; } = new List<int>();
        public bool IsCorrectRegion { get; set; }
        public string PlanName { get { return planName; } set { planName = value; Changed("PlanName"); } }
        public int AreaCode { get { return areaCode; } set { areaCode = value; Changed("AreaCode"); } }
        public string AreaName { get { return areaName; } set { areaName = value; Changed("AreaName"); } }

        private void Changed(string name)
        {
            // With no subscriber the event is null and nothing is raised.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
