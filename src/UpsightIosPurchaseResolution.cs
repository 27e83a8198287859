/// <summary>
/// Outcome of an in-app purchase as reported to Upsight.
/// </summary>
public enum UpsightIosPurchaseResolution {
	Buy,
	Cancel,
	Failure
}
