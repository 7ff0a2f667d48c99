using com.daltenor.oib.setupcenter.data;
using com.daltenor.mes.proxy;
using System.Diagnostics;

using System;

namespace com.daltenor.oib.setupcenter.data
{
    public class PackagingUnitHelper
    {
        internal static www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.PackagingUnit[] get(com.daltenor.oib.setupcenter.data.PackagingUnit[] puIDs)
        {
            if (puIDs == null)
                return null;

            www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.PackagingUnit[] data = new www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.PackagingUnit[puIDs.Length];
            for (int i = 0; i < data.Length; i++)
            {
                data[i] = get(puIDs[i]);
            }

            return data;
        }

        /// <summary>
        /// Creates an OIB PackagingUnit for a given dalteNor OIB PackagingUnit.
        /// </summary>
        internal static www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.PackagingUnit get(com.daltenor.oib.setupcenter.data.PackagingUnit puID)
        {
            if (puID == null)
                return null;

            // set and convert to OIB data structure            
            www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.PackagingUnit oibData = new www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.PackagingUnit();
            oibData.BatchId = puID.batchId;
            oibData.Comment = puID.comment;
            oibData.ComponentBarcode = puID.componentBarcode;
            oibData.ComponentName = puID.componentName;
            if (oibData.ComponentName == null || oibData.ComponentName.Equals(""))
                // because the componentName Parameter is of type "string" - it is not allowed to assign NULL
                // to use it in the dalteNor.OIB.Adapter's JUnit.tests i have to set a valid value, because the Assert does not recognise null = null
                oibData.ComponentName = puID.componentBarcode;               

            oibData.ExpiryDate = puID.expiryDate.ToUniversalTime();

            if(oibData.ExpiryDate.Ticks >= new DateTime(2038,12,29,23,59,59).Ticks)
            {
               LogHandler.log(Constants.LOGGER, TraceEventType.Information,
					       "ExpiryDate: use Datetime(31.12.9999 23:59:59) for java Date " + 
						   puID.expiryDate.ToUniversalTime());

			   // assign max Datetime
			   oibData.ExpiryDate = new DateTime(9999,12,31,23,59,59).ToUniversalTime();

            }
                        
            oibData.Extra1 = puID.extra1;
            oibData.Extra2 = puID.extra2;
            oibData.Extra3 = puID.extra3;
            oibData.LockInfos = LockInfoHelper.get(puID.lockInfos);
            oibData.Manufacturer = puID.manufacturer;
            oibData.ManufacturerDate = puID.manufacturerDate.ToUniversalTime();

            if(puID.manufacturerDate.Ticks >= new DateTime(2038,12,29,23,59,59).Ticks)
            {
               LogHandler.log(Constants.LOGGER, TraceEventType.Information,
					       "ManufactureDate: use Datetime(31.12.9999 23:59:59) for java Date " + 
						   puID.manufacturerDate.ToUniversalTime());

			   oibData.ManufacturerDate = new DateTime(9999,12,31,23,59,59).ToUniversalTime();
            }

            oibData.MsdLevel = puID.msdLevel;
            oibData.MsdOpenDate = puID.msdOpenDate.ToUniversalTime();

            if(puID.msdOpenDate.Ticks >= new DateTime(2038,12,29,23,59,59).Ticks)
            {
               LogHandler.log(Constants.LOGGER, TraceEventType.Information,
					       "MsdOpen: use Datetime(31.12.9999 23:59:59) for java Date " + 
						   puID.msdOpenDate.ToUniversalTime());
               
			   oibData.MsdOpenDate = new DateTime(9999,12,31,23,59,59).ToUniversalTime();
            }
#if !JERSEY12
			if (puID.msdOpenDate.Ticks <= new DateTime(1970, 12, 31, 23, 59, 59).Ticks)
			{
				LogHandler.log(Constants.LOGGER, TraceEventType.Information,
						   "MsdOpen: use Datetime(01.01.0001 00:00:00) for java Date " +
						   puID.msdOpenDate.ToUniversalTime());

				oibData.MsdOpenDate = new DateTime(1, 1, 1, 0, 0, 0).ToUniversalTime();
			}
#endif

            oibData.OriginalQuantity = puID.originalQuantity;
            oibData.Quantity = puID.quantity;
            oibData.SplicedPackagingUnit = com.daltenor.oib.setupcenter.data.PackagingUnitHelper.get(puID.splicedPackagingUnit);
            oibData.BatchPackagingUnit = com.daltenor.oib.setupcenter.data.PackagingUnitHelper.get(puID.batchPackagingUnit);
            oibData.Supplier = puID.supplier;
            oibData.UID = puID.uid;
            oibData.ConsumptionDate = puID.consumptionDate.ToUniversalTime();

            if(puID.consumptionDate.Ticks >= new DateTime(2038,12,29,23,59,59).Ticks)
            {
               LogHandler.log(Constants.LOGGER, TraceEventType.Information,
					       "ConsumptionDate: use Datetime(31.12.9999 23:59:59 Z) for java Date " + 
						   puID.consumptionDate.ToUniversalTime());

			   oibData.ConsumptionDate = new DateTime(9999,12,31,23,59,59).ToUniversalTime();
            }

            oibData.GreyZone = puID.greyZone;
            oibData.LastProductionDate = puID.lastProductionDate.ToUniversalTime();

            if(puID.lastProductionDate.Ticks >= new DateTime(2038,12,29,23,59,59).Ticks)
            {
               LogHandler.log(Constants.LOGGER, TraceEventType.Information,
					       "LastProductionDate: use Datetime(31.12.9999 23:59:59 Z) for java Date "  + 
						   puID.lastProductionDate.ToUniversalTime());

			   oibData.LastProductionDate = new DateTime(9999,12,31,23,59,59).ToUniversalTime();
            }
            
#if !JERSEY12
			if (puID.lastProductionDate.Ticks <= new DateTime(1970, 12, 31, 23, 59, 59).Ticks)
			{
				LogHandler.log(Constants.LOGGER, TraceEventType.Information,
						"lastProductionDate: use Datetime(01.01.0001 00:00:00) for java Date " +
						puID.lastProductionDate.ToUniversalTime());

				oibData.LastProductionDate = new DateTime(1, 1, 1, 0, 0, 0).ToUniversalTime();
			}
#endif            

            oibData.AdditionalPartInformation = puID.additionalPartInformation;
            oibData.Batch2 = puID.batch2;
            oibData.BrightnessClass = puID.brightnessClass;
            oibData.ManufactureLocation = puID.manufactureLocation;
            oibData.ManufacturePartNumber = puID.manufacturePartNumber;
            oibData.OrderingCode = puID.orderingCode;
            oibData.PurchaseOrderNumber = puID.purchaseOrderNumber;
            oibData.RevisionLevel = puID.revisionLevel;
            oibData.RoHS = puID.roHS;
            oibData.ShippingNoteNumber = puID.shippingNoteNumber;
            oibData.SupplierData = puID.supplierData;
            return oibData;
        }

        /// <summary>
        /// Creates an dalteNor OIB PackagingUnit for a given OIB PackagingUnit.
        /// </summary>
        internal static com.daltenor.oib.setupcenter.data.PackagingUnit get(
            www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.PackagingUnit packagingUnit)
        {
            if (packagingUnit == null)
                return null;

            return new com.daltenor.oib.setupcenter.data.PackagingUnit
            {
                batchId = packagingUnit.BatchId,
                comment = packagingUnit.Comment,
                componentBarcode = packagingUnit.ComponentBarcode,
                componentName = packagingUnit.ComponentName,
                expiryDate = packagingUnit.ExpiryDate,
                extra1 = packagingUnit.Extra1,
                extra2 = packagingUnit.Extra2,
                extra3 = packagingUnit.Extra3,
                lockInfos = LockInfoHelper.get(
                        packagingUnit.LockInfos),
                manufacturer = packagingUnit.Manufacturer,
                manufacturerDate = packagingUnit.ManufacturerDate,
                msdLevel = packagingUnit.MsdLevel,
                msdOpenDate = packagingUnit.MsdOpenDate,
                originalQuantity = packagingUnit.OriginalQuantity,
                quantity = packagingUnit.Quantity,
                splicedPackagingUnit = com.daltenor.oib.setupcenter.data.PackagingUnitHelper.get(
                        packagingUnit.SplicedPackagingUnit),
                batchPackagingUnit = com.daltenor.oib.setupcenter.data.PackagingUnitHelper.get(
                        packagingUnit.BatchPackagingUnit),
                supplier = packagingUnit.Supplier,
                uid = packagingUnit.UID,
                consumptionDate = packagingUnit.ConsumptionDate,
                greyZone = packagingUnit.GreyZone,
                lastProductionDate = packagingUnit.LastProductionDate,
                additionalPartInformation = packagingUnit.AdditionalPartInformation,
                batch2 = packagingUnit.Batch2,
                brightnessClass = packagingUnit.BrightnessClass,
                manufactureLocation = packagingUnit.ManufactureLocation,
                manufacturePartNumber = packagingUnit.ManufacturePartNumber,
                orderingCode = packagingUnit.OrderingCode,
                purchaseOrderNumber = packagingUnit.PurchaseOrderNumber,
                revisionLevel = packagingUnit.RevisionLevel,
                roHS = packagingUnit.RoHS,
                shippingNoteNumber = packagingUnit.ShippingNoteNumber,
                supplierData = packagingUnit.SupplierData
            };


        }

        internal static com.daltenor.oib.setupcenter.data.PackagingUnit[] get(
            www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.PackagingUnit[] packagingUnit)
        {
            if (packagingUnit == null)
                return null;

            com.daltenor.oib.setupcenter.data.PackagingUnit[] puArray = new com.daltenor.oib.setupcenter.data.PackagingUnit[packagingUnit.Length];

            for (int i = 0; i < packagingUnit.Length; i++)
            {
                puArray[i] = PackagingUnitHelper.get(packagingUnit[i]);
            }
            return puArray;
        }
    }
}
