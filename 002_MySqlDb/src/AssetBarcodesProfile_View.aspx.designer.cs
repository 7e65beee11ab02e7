// Controls of AssetBarcodesProfile_View.aspx that the code uses (the code file declares the others).
public partial class AssetBarcodesProfile_View
{
    protected global::RightsControl.RightsManager RightsManager1;
}
