/// <summary>
/// Base class; each virtual method returns a fixed string for subclasses to override.
/// </summary>
public class ClassAbs
{
	public ClassAbs()
	{
	}
    public virtual string ADD()
    {
        
        return "add()";
    }

    public virtual string Sub()
    {
        
        return "sub()";
    }
    public virtual string aaa()
    {

        return "aaa";
    }
}
