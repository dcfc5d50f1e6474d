/*
 * Declares a callback type that takes one untyped user-data object and returns nothing.
 */
using System;
using System.Timers;

namespace GarveRel.SEMObjectManagement.Beidou
{
    public delegate void TimeoutCaller(Object userdata);
}
