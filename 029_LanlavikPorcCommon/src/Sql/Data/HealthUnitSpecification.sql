-- Reference data of the database upgrade (029 DatabaseService.UpdateProjectResources, run after the PO schema).
-- PO.HealthUnitSpecification: the named health unit 19 (Constants.OtherHealthUnitId) in each specification the
-- code names (1 and 14, Specification.sql), so that the specification's unit list holds it.
IF NOT EXISTS (SELECT 1 FROM PO.HealthUnitSpecification WHERE HealthUnitId = 19 AND SpecificationId = 1)
    INSERT INTO PO.HealthUnitSpecification (HealthUnitId, SpecificationId) VALUES (19, 1)
IF NOT EXISTS (SELECT 1 FROM PO.HealthUnitSpecification WHERE HealthUnitId = 19 AND SpecificationId = 14)
    INSERT INTO PO.HealthUnitSpecification (HealthUnitId, SpecificationId) VALUES (19, 14)
