CREATE TABLE IF NOT EXISTS Initiative (
    Id serial PRIMARY KEY,
    Name text NOT NULL,
    Budget numeric NOT NULL,
    StartDate date NOT NULL,
    EndDate date NOT NULL
);

CREATE TABLE IF NOT EXISTS WeeklyStatus (
    Id serial PRIMARY KEY,
    InitiativeId int REFERENCES Initiative (Id),
    WeekOf date NOT NULL,
    Cost numeric NOT NULL,
    ActiveDefectCount int,
    ResolvedDefectCount int,
    ClosedDefectCount int,
    OtherDefectCount int
);
