namespace AssociativeLogview
{
/// <summary>
/// Summary description for SubjectType.
/// </summary>
public enum SubjectType
{
	/// <summary>
	/// Chooses whether counts are per hit or per session.
	/// </summary>
	Hit,
	Session
}
}
