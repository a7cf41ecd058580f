/*
 * Builds a DesignSpecState that pairs a global and a detail spec name with the version hash
 * DesignSpecPrincipleData reads from the database for each name when CreateState is called.
 */
using ElementManagerControl.Dialogs.Variable.Model;
using imos.Data.Services.Data;

namespace ElementManagerControl.Dialogs.Variable.Services
{
	public class DesignSpecStateService
	{
		private readonly DesignSpecPrincipleData _designSpecPrincipleData;

		public DesignSpecStateService(DesignSpecPrincipleData designSpecPrincipleData)
		{
			_designSpecPrincipleData = designSpecPrincipleData;
		}

		public DesignSpecState CreateState(string globalSpecName, string detailSpecName)
		{
			return new DesignSpecState
			{
				GlobalSpecName = globalSpecName,
				DetailSpecName = detailSpecName,
				GlobalSpecHash = _designSpecPrincipleData.GetVersionHashFromDb(globalSpecName),
				DetailSpecHash = _designSpecPrincipleData.GetVersionHashFromDb(detailSpecName)
			};
		}
	}
}
