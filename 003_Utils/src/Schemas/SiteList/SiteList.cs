namespace Utils.Schemas.SiteList
{
    /// <summary>
    /// A list of sites; callers use the type only to reach the assembly that holds the schemas.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlRootAttribute("SiteList", IsNullable=false)]
    public class SiteList
    {
    }
}
