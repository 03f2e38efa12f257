namespace MiriRel
{
	/// <summary>
	/// Device/port type from bits 7:4 of the PCI Express capabilities register, at the values the
	/// PCI Express specification gives them.
	/// </summary>
	public enum PciExpressDevicePortType
	{
		Endpoint = 0,
		LegacyEndpoint = 1,
		RootPort = 4,
		SwitchUpstreamPort = 5,
		SwitchDownstreamPort = 6,
		PciExpressToPciBridge = 7,
		PciToPciExpressBridge = 8,
		RootComplexIntegratedEndpoint = 9,
		RootComplexEventCollector = 10
	}
}
