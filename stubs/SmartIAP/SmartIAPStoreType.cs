// Stand-in for the SmartIAP in-app purchase plug-in (SmartIAPStoreType): the store the app runs under.
public enum SmartIAPStoreType
{
	GooglePlay
}
