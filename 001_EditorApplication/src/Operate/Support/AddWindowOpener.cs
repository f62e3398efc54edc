/*
 * Maps a kind string, taken from a menu item's Tag, to a factory for that kind's add window, and
 * shows the window modally over the given owner. Each factory takes the account key and a list of
 * UUIDs. Show always passes a new empty list.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Editor.Domain.Common;
using Pro.ExControls.Windows;

namespace Editor.Application.Operate.TemplateControls.AddWindows
{
    /// <summary>Opens the add window of a template kind (the main menu's 添加模板 items) for an account.</summary>
    public static class AddWindowOpener
    {
        /// <summary>
        /// Keys must match the menu items' Tag strings exactly. An unknown kind makes the lookup in
        /// Show throw KeyNotFoundException, which the main window's menu handler catches and logs.
        /// </summary>
        private static readonly Dictionary<string, Func<DBKey, List<long>, Window>> Windows = new Dictionary<string, Func<DBKey, List<long>, Window>>
        {
            { "Highlight", (k, p) => new HighlightAddWindow(k, p) },
            { "Android", (k, p) => new AndroidAddWindow(k, p) },
            { "Ios", (k, p) => new IosAddWindow(k, p) },
            { "Phone", (k, p) => new PhoneAddWindow(k, p) },
            { "SeniorAndroid", (k, p) => new SeniorAndroidAddWindow(k, p) },
            { "SeniorAndroidMulti", (k, p) => new SeniorAndroidMultiAddWindow(k, p) },
            { "SeniorBanner", (k, p) => new SeniorBannerAddWindow(k, p) },
            { "SeniorBooking", (k, p) => new SeniorBookingAddWindow(k, p) },
            { "SeniorBooth", (k, p) => new SeniorBoothAddWindow(k, p) },
            { "SeniorCss", (k, p) => new SeniorCssAddWindow(k, p) },
            { "SeniorDetail", (k, p) => new SeniorDetailAddWindow(k, p) },
            { "SeniorGolden", (k, p) => new SeniorGoldenAddWindow(k, p) },
            { "SeniorHunter", (k, p) => new SeniorHunterAddWindow(k, p) },
            { "SeniorImgLink", (k, p) => new SeniorImgLinkAddWindow(k, p) },
            { "SeniorIos", (k, p) => new SeniorIosAddWindow(k, p) },
            { "SeniorIosMulti", (k, p) => new SeniorIosMultiAddWindow(k, p) },
        };

        public static void Show(string aKind, DBKey aKey, Window aOwner)
        {
            // The account check comes first, so no window is built without a key.
            if (aKey == null)
            {
                MessageDialog.Show("请先选择账户");
                return;
            }
            Window window = Windows[aKind](aKey, new List<long>());
            window.Owner = aOwner;
            // ShowDialog blocks until the add window closes.
            window.ShowDialog();
        }
    }
}
