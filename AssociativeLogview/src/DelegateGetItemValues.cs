namespace AssociativeLogview
{
/// <summary>
/// Summary description for DelegateGetItemValues.
/// </summary>
public delegate string[] DelegateGetItemValues(object o);
}
