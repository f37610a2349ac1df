// The timeline settings' start day: the core's day flags (A.CM: Monday ... Sunday, All, Weekend, Weekdays).
global using WeekDay = A.CM;
