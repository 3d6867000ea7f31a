/*
 * Both the date range's end and the maxDate argument are nullable, unlike the start date; ISalYear
 * sets defaults from a year.
 */
using System;
namespace IxmeFen.Model;
public interface ISalDateRange
{
    DateOnly vrtDATE1 { get; }
    DateOnly? vrtDATE2 { get; }

    void SetDateRange(DateOnly minDate, DateOnly? maxDate);
}

public interface ISalYear
{
    void SetDefaults(int curYear);
}
