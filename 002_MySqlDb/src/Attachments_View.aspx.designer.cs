// Controls of Attachments_View.aspx that the code uses (the code file declares the others).
public partial class Attachments_View
{
    protected global::RightsControl.RightsManager RightsManager1;
}
