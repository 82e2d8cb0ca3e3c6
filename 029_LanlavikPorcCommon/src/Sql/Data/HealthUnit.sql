-- Reference data of the database upgrade (029 DatabaseService.UpdateProjectResources, run after the PO schema).
-- PO.HealthUnit: the unit the code names, Constants.OtherHealthUnitId (19, the unit a product without one
-- takes). No name or input kind is given for it.
-- A column that the DAL reads as not null and that the code gives no value for takes its type's zero (an enum's
-- first member or None, 0, false).
IF NOT EXISTS (SELECT 1 FROM PO.HealthUnit WHERE Id = 19)
    INSERT INTO PO.HealthUnit (Id, InputUnitFactor) VALUES (19, 0)
