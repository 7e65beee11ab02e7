// Controls of serializer.aspx that the code uses.
public partial class serializer
{
    protected global::System.Web.UI.WebControls.RadioButton rdoMy;
    protected global::System.Web.UI.WebControls.RadioButton rdoMs;
}
