    
/*
 * Builds material moved reports in each direction by copying the factory location and time stamp
 * and converting the movement data array through MaterialMoveDataHelper. Its array overloads turn
 * a null array into null.
 */
namespace com.daltenor.oib.setupcenter.data
{
/// <summary>
/// Converts material moved reports; one get reads the contract form and the other builds it.
/// </summary>
public class MaterialMovedReportHelper
{
	/// <summary>
	/// The report itself must not be null, because no check is made.
	/// </summary>
	internal static MaterialMovedReport get(www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.MaterialMovedReport materialMovedReport)
	{
		return new MaterialMovedReport()
		{
			factoryLocation = materialMovedReport.FactoryLocation,
			materialMovementData = MaterialMoveDataHelper.get(materialMovedReport.MaterialMovementData),
			timeStamp = materialMovedReport.TimeStamp,
		};
	}

	/// <summary>
	/// The same applies here: the local report must not be null.
	/// </summary>
	internal static www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.MaterialMovedReport get(MaterialMovedReport materialMovedReport)
	{
		return new www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.MaterialMovedReport()
		{
			FactoryLocation = materialMovedReport.factoryLocation,
			TimeStamp = materialMovedReport.timeStamp,
			MaterialMovementData = MaterialMoveDataHelper.get(materialMovedReport.materialMovementData),
        };
	}
}
}
