    
/*
 * Builds local packaging unit created reports from contract ones, copying the factory location and
 * time stamp and converting the management data list through PackagingUnitManagementDataHelper.
 */
namespace com.daltenor.oib.setupcenter.data
{
public class PackagingUnitCreatedReportHelper
{
	internal static PackagingUnitCreatedReport get(www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.PackagingUnitCreatedReport packagingUnitCreatedReport)
	{
		return new PackagingUnitCreatedReport()
		{
			factoryLocation = packagingUnitCreatedReport.FactoryLocation,
			packagingUnitManagementDataList = PackagingUnitManagementDataHelper.get(packagingUnitCreatedReport.PackagingUnitManagementDataList),
			timeStamp = packagingUnitCreatedReport.TimeStamp,
		};
	}

	/// <summary>
	/// This array overload is private. A null array gives null, and each entry is converted by the
	/// single-report get, which has no null check, so the entries must be non-null.
	/// </summary>
	static PackagingUnitCreatedReport[] get(www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.PackagingUnitCreatedReport[] packagingUnitCreatedReports)
	{
		if (packagingUnitCreatedReports == null)
		{
			return null;
		}
		else 
		{
			PackagingUnitCreatedReport[] result = new PackagingUnitCreatedReport[packagingUnitCreatedReports.Length];

		    for (int k = 0; k < packagingUnitCreatedReports.Length; k++) 
		    {
			    result[k] = get(packagingUnitCreatedReports[k]);
		    }
		    return result;
		}
	}
}
}
