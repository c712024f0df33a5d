-- Base version 1.1: indexes for the cleanup of old events and signal levels.
CREATE INDEX event_event_time_idx ON event (event_time);
CREATE INDEX deviceinfo_create_time_idx ON deviceinfo (create_time);
