namespace QUANOTO.Platform.Performance;

/// <summary> Dispatch ids of the properties that the interfaces name by constant. </summary>
internal static class KnownProperties
{
	internal const int DispIDAirflowStation2Target_scfm = 3001;
	internal const int DispIDTargetCapacity = 3002;
}
