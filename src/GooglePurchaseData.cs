using System.Text.Json;

/// <summary>
/// The purchase data and its signature inside a store receipt: the receipt's "Payload" is a JSON
/// text holding "json" and "signature". Both stay empty when the receipt holds none.
/// </summary>
public class GooglePurchaseData
{
	public string inAppPurchaseData;
	public string inAppDataSignature;

	public GooglePurchaseData(string receipt)
	{
		string payload = Field(receipt, "Payload");
		inAppPurchaseData = Field(payload, "json");
		inAppDataSignature = Field(payload, "signature");
	}

	// A text field of a JSON object, or "" when there is no such object or field.
	static string Field(string json, string name)
	{
		if (string.IsNullOrEmpty(json))
		{
			return "";
		}
		try
		{
			using (JsonDocument document = JsonDocument.Parse(json))
			{
				JsonElement value;
				if (document.RootElement.ValueKind == JsonValueKind.Object && document.RootElement.TryGetProperty(name, out value) && value.ValueKind == JsonValueKind.String)
				{
					return value.GetString();
				}
			}
		}
		catch (JsonException)
		{
		}
		return "";
	}
}
