/*
 * Defines the valve object group. Each property is an ObjVal created with a default value, the
 * name service, a numeric identifier and a binary converter, and StdObjListGroup.GetAll finds them
 * by reflection.
 */
using System;
using System.Text;
using SmartGas.Helpers;
using SmartGas.Objects;

namespace SmartGas.Objects
{
    using Resources = SmartGas.Properties.Resources;

    [Serializable]
    public class ValveObjGroup : StdObjListGroup
	{
		/// <summary>
		/// The display name comes from resources, and Description repeats it.
		/// </summary>
		public override string Name { get { return Resources.Zawór; } }
		public override string Description { get { return Name; } }
		public override string Image { get { return "sgvalve"; } }

		public ObjVal<ValveOperation> VALVE_OPERATION { get; private set; }
		public ObjVal<ushort> VALVE_ACTIVATION_TIMEOUT { get; private set; }
		public ObjVal<ValveState> VALVE_STATE { get; private set; }
		public ObjVal<ushort> VALVE_LEAK_TEST_DURATION { get; private set; }
		public ObjVal<float> VALVE_LEAK_TEST_VOLUME { get; private set; }
		public ObjVal<byte> VALVE_ERROR_CODE { get; private set; }
		public ObjVal<ushort> VALVE_OPEN_COUNT { get; private set; }
		public ObjVal<ushort> VALVE_CLOSE_COUNT { get; private set; }

		/// <summary>
		/// units is the counters group's unit object, shared with other groups; here only the leak
		/// test volume's converter receives it, in volume mode.
		/// </summary>
		public ValveObjGroup(IObjDefinitions nameService, ObjVal<SmartGasUnits> units)
		{
			VALVE_OPERATION = new ObjVal<ValveOperation>(
				ValveOperation.Close,
				nameService,
				269,
				new EnumDataBinary<ValveOperation>()
				);

			VALVE_ACTIVATION_TIMEOUT = new ObjVal<ushort>(
				1440,
				 nameService,
				535, 
				new UInt16DataBinary(true));

			VALVE_STATE = new ObjVal<ValveState>(
				ValveState.CloseOpeningError,
				nameService,
				270, // Stan zaworu.
				new EnumDataBinary<ValveState>()
				);

			VALVE_LEAK_TEST_DURATION = new ObjVal<ushort>(
				300,
				 nameService,
				536,
				new UInt16DataBinary(true)
				);

			VALVE_LEAK_TEST_VOLUME = new ObjVal<float>(
				0.0f,
				nameService,
				537,
				new FloatUInt16DataBinary(units, UnitsMode.Volume)
				);
			 
			// After construction with 0.0f, RawValue is set directly to the two bytes of the
			// ushort 2, in the platform's byte order.
			VALVE_LEAK_TEST_VOLUME.RawValue = BitConverter.GetBytes((ushort) 2);


			VALVE_ERROR_CODE = new ObjVal<byte>(
				(byte)0x00,
				nameService,
				271,
				new ByteDataBinary()
				);

			VALVE_OPEN_COUNT = new ObjVal<ushort>(
				0,
				nameService,
				538,
				new UInt16DataBinary(true));


			VALVE_CLOSE_COUNT = new ObjVal<ushort>(
				0,
				nameService,
				539,  // Pole odpowiedzialne za zliczanie zamknięć zaworu.
				new UInt16DataBinary(true));
		}
	}
}
