namespace DynamicProps 
{
    using System.Drawing.Design;


	public class DynProp {
	}
}
