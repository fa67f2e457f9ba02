/*
 * Tests managed list views over native vectors of unit pointers. Each unit's container leads to
 * the managed wrapper attached to it, made either by a Create*Container call or by
 * ConstructUnitContainerImpl around an existing wrapper. A list returns those wrappers by identity
 * and in vector order. The second test covers null and empty vectors and copies that keep their
 * own snapshot. It also checks that Dispose empties a copy and can be repeated.
 */
using System;
using System.Collections.Generic;
using TalviNex.SC5M;
using Xunit;

namespace Tests
{
    public unsafe class UnitListTests
    {
        // A unit as the game lays it out: word 0 its vtable, +4 its container.
        static IUnit* NewUnit()
        {
            IUnit* unit = (IUnit*)Module1.@new(8u);
            *(int*)unit = 0;
            unit->mContainer = null;
            return unit;
        }

        // A 16-byte native vector header over its own buffer of unit pointers.
        static uint* NewVector(params IUnit*[] inUnits)
        {
            uint* vector = (uint*)Module1.@new(16u);
            // At least one slot is allocated, so an empty vector still has a real buffer.
            IUnit** buffer = (IUnit**)Module1.@new((uint)(4 * Math.Max(inUnits.Length, 1)));
            for (int i = 0; i < inUnits.Length; i++)
                buffer[i] = inUnits[i];
            vector[0] = 0;
            // Word 1 is the buffer start; words 2 and 3 both point one past the last unit, so for
            // three units both equal start plus 12 bytes.
            vector[1] = (uint)buffer;
            vector[2] = vector[3] = (uint)(buffer + inUnits.Length);
            return vector;
        }

        [Fact]
        public void ListsReturnTheWrappersTheGameAttachedInOrder()
        {
            IUnit* a = NewUnit(), b = NewUnit(), c = NewUnit();
            Module1.CreateUnitBuildingContainer((TUnitBuilding_UnitContainer*)&a->mContainer, (IUnitBuilding*)a);
            Module1.CreateUnitWorkplaceContainer((TUnitWorkplace_UnitContainer*)&b->mContainer, (IUnitWorkplace*)b);
            CS_UnitHouse house = new CS_UnitHouse((IUnitHouse*)c);
            c->mContainer = Module1.ConstructUnitContainerImpl((IUnitContainerImpl*)Module1.@new(4u), house);
            uint* vector = NewVector(a, b, c);

            CS_UnitBuildingList buildings = new CS_UnitBuildingList((std.UnitBuildingVectorHandle*)vector);
            Assert.Equal(3, buildings.Count);
            // The wrapper type follows the container attached, and slot 2 returns the very house
            // object supplied.
            Assert.IsType<CS_UnitBuilding>(buildings[0]);
            Assert.IsType<CS_UnitWorkplace>(buildings[1]);
            Assert.Same(house, buildings[2]);
            IEnumerator<CS_UnitBuilding> each = buildings.GetEnumerator();
            Assert.True(each.MoveNext() && each.MoveNext());
            Assert.Same(buildings[1], each.Current);
            Assert.Equal(2, buildings.IndexOf(house));
            // The same 16-byte block is read through different list types, and each sees the same
            // units.
            Assert.True(new CS_UnitList((std.UnitVectorHandle*)vector).Contains(house));
            Assert.Same(house, new CS_UnitHouseList((std.NativeUnitHouseVector*)vector)[2]);
            IUnit* d = NewUnit(), e = NewUnit();
            CS_UnitAircraft aircraft = new CS_UnitAircraft((IUnitAircraft*)d);
            CS_UnitAmbient ambient = new CS_UnitAmbient((IUnitAmbient*)e);
            d->mContainer = Module1.ConstructUnitContainerImpl((IUnitContainerImpl*)Module1.@new(4u), aircraft);
            e->mContainer = Module1.ConstructUnitContainerImpl((IUnitContainerImpl*)Module1.@new(4u), ambient);
            Assert.Same(aircraft, new CS_UnitAircraftList((std.NativeAircraftList*)NewVector(d))[0]);
            Assert.Same(ambient, new CS_UnitAmbientList((std.NativeAmbientList*)NewVector(e))[0]);

            // Each container is released with the call that matches its kind.
            Module1.ReleaseBuildingUnit((TUnitBuilding_UnitContainer*)&a->mContainer);
            Module1.ReleaseWorkplaceUnit((TUnitWorkplace_UnitContainer*)&b->mContainer);
            Module1.ReleaseHouseUnit((TUnitHouse_UnitContainer*)&c->mContainer);
            Module1.ReleaseAircraftUnit((TUnitAircraft_UnitContainer*)&d->mContainer);
            Module1.ReleaseAmbientUnit((TUnitAmbient_UnitContainer*)&e->mContainer);
        }

        [Fact]
        public void EmptyVectorsCopiesDisposeAndMissingUnits()
        {
            Assert.Equal(0, new CS_UnitSimList(null).Count);
            Assert.Equal(0, new CS_UnitAircraftList((std.NativeAircraftList*)NewVector()).Count);
            uint* empty = NewVector();
            // A vector whose begin and end words are all zero also counts as empty.
            empty[1] = empty[2] = empty[3] = 0;
            Assert.Equal(0, new CS_UnitMobileList((std.UnitMobileVectorHandle*)empty).Count);

            IUnit* a = NewUnit(), b = NewUnit();
            Module1.CreateUnitFigureContainer((TUnitFigure_UnitContainer*)&a->mContainer, (IUnitFigure*)a);
            Module1.CreateUnitFigureContainer((TUnitFigure_UnitContainer*)&b->mContainer, (IUnitFigure*)b);
            uint* vector = NewVector(a);
            NativeUnitFigureList copy = new NativeUnitFigureList(ref *(std.UnitFigureBuffer*)vector);
            ((IUnit**)vector[1])[0] = b;
            vector[2] = vector[1];
            Assert.Equal(1, copy.Count);
            // Separate lists over a yield the same wrapper, so a unit's figure container gives one
            // shared wrapper.
            Assert.Same(new CS_UnitFigureList((std.UnitFigureBuffer*)NewVector(a))[0], copy[0]);
            Assert.Equal(-1, copy.IndexOf(new CS_UnitFigureList((std.UnitFigureBuffer*)NewVector(b))[0]));
            Assert.False(copy.Contains(null));
            // Dispose may run twice, and a disposed list then reports zero units.
            copy.Dispose();
            copy.Dispose();
            Assert.Equal(0, copy.Count);
            NativeUnitVenueList venues = new NativeUnitVenueList(ref *(std.UnitVenueBuffer*)NewVector(a));
            venues.Dispose();
            Assert.Equal(0, venues.Count);
        }
    }
}
