/*
 * Declares the remaining center views as empty UserControl subclasses. None adds members, so each
 * shows only content given to it from outside, and each exists so that markup naming the type can
 * create it.
 */
using System.Windows.Controls;

namespace Editor.Application.Center
{
    // The views CenterGrid.xaml names for which the first commit has no file: plain views.
    public class CenterPlan : UserControl { }
    public class CenterGroup : UserControl { }
    public class CenterIdea : UserControl { }
    public class CenterIos : UserControl { }
    public class CenterPhone : UserControl { }
    public class CenterSublink : UserControl { }
    public class CenterSeniorCss : UserControl { }
    public class CenterSeniorAndroid : UserControl { }
    public class CenterSeniorImgLink : UserControl { }
    public class CenterSeniorGolden : UserControl { }
    public class CenterSeniorAndroidMulti : UserControl { }
    public class CenterSeniorBooth : UserControl { }
    public class CenterSeniorBanner : UserControl { }
    public class CenterSeniorBooking : UserControl { }
    public class CenterSeniorDetail : UserControl { }
    public class CenterSeniorHunter : UserControl { }
    public class CenterSeniorIos : UserControl { }
    public class CenterSeniorIosMulti : UserControl { }
}
