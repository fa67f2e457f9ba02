/*
 * Plays the game's side of the unit lists. Each unit is an 8-byte block with a zeroed vtable word
 * and a container pointer at +4. Buildings, figures and workplaces get their container from
 * Module1's Create*Container calls; every other kind uses ConstructUnitContainerImpl with a
 * wrapper made by a lambda. Native vectors of unit pointers are passed to each CS_*List, which
 * reads them in place, and to a matching collection built from a ref to the same header. Show
 * compares the two and disposes the collection. Last, each unit's container is released through
 * its own kind's Release call.
 */
using System;
using System.Collections.Generic;
using TalviNex.SC5M;

/// <summary>
/// The game's part for the unit lists: it lays out a few native units of each kind, attaches their
/// wrappers, builds native vectors of them and reads each through its list class, wrapped and
/// copied, then releases the wrappers.
/// </summary>
internal static unsafe class Units
{
    // A unit as the game keeps it: word 0 its vtable, +4 its container.
    private static IUnit* NewUnit()
    {
        // Eight bytes cover the vtable word at 0 and the container at +4. Both are cleared until a
        // container is attached.
        IUnit* unit = (IUnit*)Module1.@new(8u);
        *(int*)unit = 0;
        unit->mContainer = null;
        return unit;
    }

    // Module1 has a Create*Container for buildings, figures and workplaces; the other kinds are
    // attached through ConstructUnitContainerImpl.
    private static IUnit* NewUnit(Func<IntPtr, CS_Unit> inWrap)
    {
        IUnit* unit = NewUnit();
        // The impl gets four bytes and is built around the wrapper the lambda makes over this same
        // unit. That wrapper keeps the unit pointer, and the impl stored at +4 holds the wrapper.
        unit->mContainer = Module1.ConstructUnitContainerImpl((IUnitContainerImpl*)Module1.@new(4u), inWrap((IntPtr)unit));
        return unit;
    }

    // A 16-byte native vector header: +4 the first element, +8 the end of the used part, +12 the
    // end of storage.
    private static void* NewVector(params IntPtr[] inUnits)
    {
        uint* vector = (uint*)Module1.@new(16u);
        // Each element takes 4 bytes, and the uint casts below store addresses in 32 bits,
        // matching the 32-bit host.
        IntPtr* buffer = (IntPtr*)Module1.@new((uint)(4 * inUnits.Length));
        for (int i = 0; i < inUnits.Length; i++)
        {
            buffer[i] = inUnits[i];
        }
        vector[0] = 0;
        vector[1] = (uint)buffer;
        // The used end and the storage end are equal, so the vector is full. For three units at
        // buffer B, both words are B + 12.
        vector[2] = vector[3] = (uint)(buffer + inUnits.Length);
        return vector;
    }

    private static void Show<T>(string inName, IList<T> inWrapped, IList<T> inCopy) where T : CS_Unit
    {
        // For CS_UnitList the vector holds four units, so both counts should read 4 if the copy
        // holds the same used part.
        Console.Write("{0}: {1} wrapped, {2} copied:", inName, inWrapped.Count, inCopy.Count);
        foreach (T unit in inWrapped)
        {
            // Each wrapper read in place is looked up in the copy; a miss is printed, not thrown.
            Console.Write(" {0}{1}", unit.GetType().Name, inCopy.Contains(unit) ? "" : " (not in copy)");
        }
        Console.WriteLine();
        ((IDisposable)inCopy).Dispose();
    }

    internal static void Run()
    {
        IUnit* building = NewUnit(), figure = NewUnit(), workplace = NewUnit();
        // These three kinds were made with the parameterless NewUnit, because their
        // Create*Container call writes straight into the unit's +4 slot.
        Module1.CreateUnitBuildingContainer((TUnitBuilding_UnitContainer*)&building->mContainer, (IUnitBuilding*)building);
        Module1.CreateUnitFigureContainer((TUnitFigure_UnitContainer*)&figure->mContainer, (IUnitFigure*)figure);
        Module1.CreateUnitWorkplaceContainer((TUnitWorkplace_UnitContainer*)&workplace->mContainer, (IUnitWorkplace*)workplace);
        IUnit* house = NewUnit(u => new CS_UnitHouse((IUnitHouse*)u));
        IUnit* venue = NewUnit(u => new CS_UnitVenue((IUnitVenue*)u));
        IUnit* sim = NewUnit(u => new CS_UnitSim((IUnitSim*)u));
        IUnit* aircraft = NewUnit(u => new CS_UnitAircraft((IUnitAircraft*)u));
        IUnit* ambient = NewUnit(u => new CS_UnitAmbient((IUnitAmbient*)u));
        IUnit* decoration = NewUnit(u => new CS_UnitDecoration((IUnitDecoration*)u));
        IUnit* paintable = NewUnit(u => new CS_UnitPaintable((IUnitPaintable*)u));
        IUnit* power = NewUnit(u => new CS_UnitPower((IUnitPower*)u));
        IUnit* rubble = NewUnit(u => new CS_UnitRubble((IUnitRubble*)u));

        // The vectors mix kinds. The sim sits in lists of figures and mobiles, since CS_UnitSim
        // derives from CS_UnitFigure and that from CS_UnitMobile.
        void* all = NewVector((IntPtr)building, (IntPtr)workplace, (IntPtr)figure, (IntPtr)sim);
        void* buildings = NewVector((IntPtr)building, (IntPtr)workplace, (IntPtr)house);
        void* mobiles = NewVector((IntPtr)figure, (IntPtr)sim, (IntPtr)aircraft);
        Show("CS_UnitList", new CS_UnitList((std.UnitVectorHandle*)all), new UnitCollection(ref *(std.UnitVectorHandle*)all));
        Show("CS_UnitBuildingList", new CS_UnitBuildingList((std.UnitBuildingVectorHandle*)buildings), new UnitBuildingCollection(ref *(std.UnitBuildingVectorHandle*)buildings));
        Show("CS_UnitMobileList", new CS_UnitMobileList((std.UnitMobileVectorHandle*)mobiles), new UnitMobileCollection(ref *(std.UnitMobileVectorHandle*)mobiles));

        // The house appears twice, so this list has two entries that name the same wrapper.
        void* houses = NewVector((IntPtr)house, (IntPtr)house);
        void* sims = NewVector((IntPtr)sim);
        void* venues = NewVector((IntPtr)venue);
        void* workplaces = NewVector((IntPtr)workplace);
        void* figures = NewVector((IntPtr)figure, (IntPtr)sim);
        Show("CS_UnitHouseList", new CS_UnitHouseList((std.NativeUnitHouseVector*)houses), new NativeUnitHouseList(ref *(std.NativeUnitHouseVector*)houses));
        Show("CS_UnitSimList", new CS_UnitSimList((std.UnitSimBuffer*)sims), new NativeUnitSimList(ref *(std.UnitSimBuffer*)sims));
        Show("CS_UnitVenueList", new CS_UnitVenueList((std.UnitVenueBuffer*)venues), new NativeUnitVenueList(ref *(std.UnitVenueBuffer*)venues));
        Show("CS_UnitWorkplaceList", new CS_UnitWorkplaceList((std.UnitWorkplaceBuffer*)workplaces), new NativeUnitWorkplaceList(ref *(std.UnitWorkplaceBuffer*)workplaces));
        Show("CS_UnitFigureList", new CS_UnitFigureList((std.UnitFigureBuffer*)figures), new NativeUnitFigureList(ref *(std.UnitFigureBuffer*)figures));

        void* aircrafts = NewVector((IntPtr)aircraft);
        void* ambients = NewVector((IntPtr)ambient);
        void* decorations = NewVector((IntPtr)decoration);
        void* paintables = NewVector((IntPtr)paintable);
        void* powers = NewVector((IntPtr)power);
        void* rubbles = NewVector((IntPtr)rubble);
        Show("CS_UnitAircraftList", new CS_UnitAircraftList((std.NativeAircraftList*)aircrafts), new UnitAircraftListBase(ref *(std.NativeAircraftList*)aircrafts));
        Show("CS_UnitAmbientList", new CS_UnitAmbientList((std.NativeAmbientList*)ambients), new UnitAmbientListBase(ref *(std.NativeAmbientList*)ambients));
        Show("CS_UnitDecorationList", new CS_UnitDecorationList((std.NativeUnitDecorationVector*)decorations), new UnitDecorationListBase(ref *(std.NativeUnitDecorationVector*)decorations));
        Show("CS_UnitPaintableList", new CS_UnitPaintableList((std.NativeUnitPaintableVector*)paintables), new UnitPaintableListBase(ref *(std.NativeUnitPaintableVector*)paintables));
        Show("CS_UnitPowerList", new CS_UnitPowerList((std.NativeUnitPowerVector*)powers), new UnitPowerListBase(ref *(std.NativeUnitPowerVector*)powers));
        Show("CS_UnitRubbleList", new CS_UnitRubbleList((std.NativeUnitRubbleVector*)rubbles), new UnitRubbleListBase(ref *(std.NativeUnitRubbleVector*)rubbles));

        // Each release takes the address of the +4 slot, cast to that kind's container type. This
        // is the same slot the Create*Container and ConstructUnitContainerImpl calls filled.
        Module1.ReleaseBuildingUnit((TUnitBuilding_UnitContainer*)&building->mContainer);
        Module1.ReleaseFigureUnit((TUnitFigure_UnitContainer*)&figure->mContainer);
        Module1.ReleaseWorkplaceUnit((TUnitWorkplace_UnitContainer*)&workplace->mContainer);
        Module1.ReleaseHouseUnit((TUnitHouse_UnitContainer*)&house->mContainer);
        Module1.ReleaseVenueUnit((TUnitVenue_UnitContainer*)&venue->mContainer);
        Module1.ReleaseSimUnit((TUnitSim_UnitContainer*)&sim->mContainer);
        Module1.ReleaseAircraftUnit((TUnitAircraft_UnitContainer*)&aircraft->mContainer);
        Module1.ReleaseAmbientUnit((TUnitAmbient_UnitContainer*)&ambient->mContainer);
        Module1.ReleaseDecorationUnit((TUnitDecoration_UnitContainer*)&decoration->mContainer);
        Module1.ReleasePaintableUnit((TUnitPaintable_UnitContainer*)&paintable->mContainer);
        Module1.ReleasePowerUnit((TUnitPower_UnitContainer*)&power->mContainer);
        Module1.ReleaseRubbleUnit((TUnitRubble_UnitContainer*)&rubble->mContainer);
        Console.WriteLine("units: wrappers released");
    }
}
